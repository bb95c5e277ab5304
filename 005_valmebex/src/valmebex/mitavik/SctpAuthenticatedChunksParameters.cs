/*
 * Holds the authenticated-chunk settings for one side of an association: whether this endpoint
 * supports them, a random value, HMAC identifiers and the chunks to be authenticated. The
 * constructor fixes all four through internal setters. A separate flag, false until its public
 * setter is called, records whether authenticated chunks are actually used in this association.
 */
namespace valmebex.mitavik
{
	internal class SctpAuthenticatedChunksParameters : java.lang.Object
	{
		private bool _authenticatedChunksSupportedByThisEndpoint;
		private byte[] _chunksToBeAuthenticated;
		private int[] _hmacIdentifiers;
		private byte[] _random;
		private bool _sctpAuthenticatedChunksUsedInThisAssociation;

		public virtual bool getAuthenticatedChunksSupportedByThisEndpoint()
		{
			return _authenticatedChunksSupportedByThisEndpoint;
		}
		public virtual byte[] getChunksToBeAuthenticated()
		{
			return _chunksToBeAuthenticated;
		}
		public virtual int[] getHmacIdentifiers()
		{
			return _hmacIdentifiers;
		}
		public virtual byte[] getRandom()
		{
			return _random;
		}
		public virtual bool getSCTPAuthenticatedChunksUsedInThisAssociation()
		{
			return _sctpAuthenticatedChunksUsedInThisAssociation;
		}

		/// <summary>
		/// The arrays are stored by reference, not copied, so later changes the caller makes to
		/// them show through the getters.
		/// </summary>
		public SctpAuthenticatedChunksParameters(bool authenticatedChunksSupportedByThisEndpoint, byte[] random, int[] hmacIds, byte[] chunksToBeAuthenticated)
		{
			setAuthenticatedChunksSupportedByThisEndpoint(authenticatedChunksSupportedByThisEndpoint);
			setRandom (random);
			setHmacIdentifiers(hmacIds);
			setChunksToBeAuthenticated(chunksToBeAuthenticated);
		}

		internal virtual void setAuthenticatedChunksSupportedByThisEndpoint(bool value)
		{
			_authenticatedChunksSupportedByThisEndpoint = value;
		}
		internal virtual void setRandom(byte[] value)
		{
			_random = value;
		}
		internal virtual void setHmacIdentifiers(int[] value)
		{
			_hmacIdentifiers = value;
		}
		internal virtual void setChunksToBeAuthenticated(byte[] value)
		{
			_chunksToBeAuthenticated = value;
		}
		public virtual void setSCTPAuthenticatedChunksUsedInThisAssociation(bool value)
		{
			_sctpAuthenticatedChunksUsedInThisAssociation = value;
		}
	}
}
