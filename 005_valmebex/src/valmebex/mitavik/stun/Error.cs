/*
 * Turns a numeric STUN error code from a parsed response into an error object, and turns an
 * error's ErrorCode back into that number. createStunError switches on the decimal text of the
 * code and hands the Message to one private factory per code. Most factories only build a
 * fixed-text error. A few first pull attributes such as MESSAGE-INTEGRITY, ALTERNATE-SERVER,
 * UNKNOWN-ATTRIBUTES, NONCE or REALM from the message, and fall back to a plain base Error with
 * StunInvalidErrorCode or StunInvalidMessageIntegrity when a required one is absent.
 * getStunErrorCode runs the other way over the same 21 numbers. The factories return the base
 * Error type because those fallbacks are not instances of this class.
 */
using System;
using java.lang;

namespace valmebex.mitavik.stun
{
	/// <summary>
	/// Abstract, so only subclasses are created; the static factories here return those subclasses
	/// or a plain base Error.
	/// </summary>
	public abstract class Error : valmebex.mitavik.Error
	{
		/// <summary>
		/// Separate from the text given to the constructor: nothing here assigns it except
		/// setMessage, so getMessage returns null until that is called.
		/// </summary>
		private string _message;

		#region Attributes

		/// <summary>
		/// Returns null for any code outside the 21 listed, so callers must check the result before
		/// using it. Only the factories that need attributes read the message; the others ignore
		/// it.
		/// </summary>
		public static valmebex.mitavik.Error createStunError(int errorCode, valmebex.mitavik.stun.Message message)
		{
			// The int is compared as its decimal text: errorCode 438 becomes "438" and reaches
			// createStaleNonceError, while a code such as 404 or 699 falls to the default.
			switch (java.lang.Integer.toString(errorCode))
			{
				case "300":
					return valmebex.mitavik.stun.Error.createTryAlternateError(message);
				case "400":
					return valmebex.mitavik.stun.Error.createBadRequestError(message);
				case "401":
					return valmebex.mitavik.stun.Error.createUnauthorizedError(message);
				case "403":
					return valmebex.mitavik.stun.Error.createForbiddenError(message);
				case "405":
					return valmebex.mitavik.stun.Error.createMobilityForbiddenError(message);
				case "420":
					return valmebex.mitavik.stun.Error.createUnknownAttributeError(message);
				case "430":
					return valmebex.mitavik.stun.Error.createStaleCredentialsError(message);
				case "431":
					return valmebex.mitavik.stun.Error.createIntegrityCheckFailureError(message);
				case "432":
					return valmebex.mitavik.stun.Error.createMissingUsernameError(message);
				case "437":
					return valmebex.mitavik.stun.Error.createAllocationMismatchError(message);
				case "438":
					return valmebex.mitavik.stun.Error.createStaleNonceError(message);
				case "440":
					return valmebex.mitavik.stun.Error.createAddressFamilyNotSupportedError(message);
				case "441":
					return valmebex.mitavik.stun.Error.createWrongCredentialsError(message);
				case "442":
					return valmebex.mitavik.stun.Error.createUnsupportedTransportProtocolError(message);
				case "443":
					return valmebex.mitavik.stun.Error.createPeerAddressFamilyMismatchError(message);
				case "446":
					return valmebex.mitavik.stun.Error.createConnectionAlreadyExistsError(message);
				case "447":
					return valmebex.mitavik.stun.Error.createConnectionTimeoutOrFailureError(message);
				case "486":
					return valmebex.mitavik.stun.Error.createAllocationQuotaReachedError(message);
				case "487":
					return valmebex.mitavik.stun.Error.createRoleConflictError(message);
				case "500":
					return valmebex.mitavik.stun.Error.createServerError(message);
				case "508":
					return valmebex.mitavik.stun.Error.createInsufficientCapacityError(message);
				default:
					return null;
			}
		}

		private static valmebex.mitavik.Error createTryAlternateError(valmebex.mitavik.stun.Message e)
		{
			// Only the presence of MESSAGE-INTEGRITY is tested here. Without it, or without
			// ALTERNATE-SERVER, the result is a plain Error with StunInvalidMessageIntegrity or StunInvalidErrorCode rather than a
			// TryAlternateStunError.
			if (e.getMessageIntegrity() == null)
			{
				return new valmebex.mitavik.Error(valmebex.mitavik.ErrorCode.StunInvalidMessageIntegrity, new java.lang.Exception("Server responded with 300 Try Alternate, but MESSAGE-INTEGRITY check failed."));
			}

			var alternateServerAttribute = e.getAlternateServer();

			if (alternateServerAttribute == null)
			{
				return new valmebex.mitavik.Error(valmebex.mitavik.ErrorCode.StunInvalidErrorCode, new java.lang.Exception("Server responded with 300 Try Alternate, but ALTERNATE-SERVER is missing."));
			}

			// Reached only when both attributes are present; the ALTERNATE-SERVER attribute is
			// carried into the error object.
			return new valmebex.mitavik.stun.TryAlternateStunError("Server responded with 300 Try Alternate.", alternateServerAttribute);
		}

		private static valmebex.mitavik.Error createBadRequestError(valmebex.mitavik.stun.Message e)
		{
			return new valmebex.mitavik.stun.BadRequestError("Server responded with 400 Bad Request.");
		}

		private static valmebex.mitavik.Error createUnauthorizedError(valmebex.mitavik.stun.Message e)
		{
			// Neither NONCE nor REALM is checked here, so either may be passed as null to
			// UnauthorizedStunError when the response lacks it.
			var nonceAttribute = e.getNonce();

			return new valmebex.mitavik.stun.UnauthorizedStunError(nonceAttribute, e.getRealm(), "Server responded with 401 Unauthorized.");
		}

		private static valmebex.mitavik.Error createForbiddenError(valmebex.mitavik.stun.Message e)
		{
			return new valmebex.mitavik.stun.turn.ForbiddenError("Server responded with 403 Forbidden.");
		}

		private static valmebex.mitavik.Error createMobilityForbiddenError(valmebex.mitavik.stun.Message e)
		{
			return new valmebex.mitavik.stun.turn.MobilityForbiddenError("Server responded with 405 Mobility Forbidden.");
		}

		private static valmebex.mitavik.Error createUnknownAttributeError(valmebex.mitavik.stun.Message e)
		{
			var unknownAttributesAttribute = e.getUnknownAttributes();

			// Without UNKNOWN-ATTRIBUTES the result is a plain Error with StunInvalidErrorCode rather than an
			// UnknownAttributeError.
			if (unknownAttributesAttribute == null)
			{
				return new valmebex.mitavik.Error(valmebex.mitavik.ErrorCode.StunInvalidErrorCode, new java.lang.Exception("Server responded with 420 Unknown Attribute, but UNKNOWN-ATTRIBUTES is missing."));
			}

			return new valmebex.mitavik.stun.UnknownAttributeError("Server responded with 420 Unknown Attribute.", unknownAttributesAttribute);
		}

		private static valmebex.mitavik.Error createStaleCredentialsError(valmebex.mitavik.stun.Message e)
		{
			return new valmebex.mitavik.stun.StaleCredentialsError("Server responded with 430 Stale Credentials.");
		}

		private static valmebex.mitavik.Error createIntegrityCheckFailureError(valmebex.mitavik.stun.Message e)
		{
			return new valmebex.mitavik.stun.IntegrityCheckFailureError("Server responded with 431 Integrity Check Failure.");
		}

		private static valmebex.mitavik.Error createMissingUsernameError(valmebex.mitavik.stun.Message e)
		{
			return new valmebex.mitavik.stun.MissingUsernameError("Server responded with 432 Missing Username.");
		}

		private static valmebex.mitavik.Error createAllocationMismatchError(valmebex.mitavik.stun.Message e)
		{
			return new valmebex.mitavik.stun.turn.AllocationMismatchError("Server responded with 437 Allocation Mismatch.");
		}

		private static valmebex.mitavik.Error createStaleNonceError(valmebex.mitavik.stun.Message e)
		{
			var nonceAttribute = e.getNonce();
			var realmAttribute = e.getRealm();

			// NONCE is required and checked first, while REALM is passed on even when it is null.
			// A 438 response with NONCE but no REALM still yields a StaleNonceError.
			if (nonceAttribute == null)
			{
				return new valmebex.mitavik.Error(valmebex.mitavik.ErrorCode.StunInvalidErrorCode, new java.lang.Exception("Server responded with 438 Stale Nonce, but NONCE is missing."));
			}

			return new valmebex.mitavik.stun.StaleNonceError("Server responded with 438 Stale Nonce.", nonceAttribute, realmAttribute);
		}

		private static valmebex.mitavik.Error createAddressFamilyNotSupportedError(valmebex.mitavik.stun.Message e)
		{
			// Unlike the other factories, no message text is passed here.
			return new valmebex.mitavik.stun.turn.AddressFamilyNotSupportedError();
		}

		private static valmebex.mitavik.Error createWrongCredentialsError(valmebex.mitavik.stun.Message e)
		{
			return new valmebex.mitavik.stun.turn.WrongCredentialsError("Server responded with 441 Wrong Credentials.");
		}

		private static valmebex.mitavik.Error createUnsupportedTransportProtocolError(valmebex.mitavik.stun.Message e)
		{
			return new valmebex.mitavik.stun.turn.UnsupportedTransportProtocolError("Server responded with 442 Unsupported Transport Protocol.");
		}

		private static valmebex.mitavik.Error createPeerAddressFamilyMismatchError(valmebex.mitavik.stun.Message e)
		{
			return new valmebex.mitavik.stun.turn.PeerAddressFamilyMismatchError("Server responded with 443 Peer Address Family Mismatch.");
		}

		private static valmebex.mitavik.Error createConnectionAlreadyExistsError(valmebex.mitavik.stun.Message e)
		{
			return new valmebex.mitavik.stun.turn.ConnectionAlreadyExistsError("Server responded with 446 Connection Already Exists.");
		}

		private static valmebex.mitavik.Error createConnectionTimeoutOrFailureError(valmebex.mitavik.stun.Message e)
		{
			return new valmebex.mitavik.stun.turn.ConnectionTimeoutOrFailureError("Server responded with 447 Connection Timeout or Failure.");
		}

		private static valmebex.mitavik.Error createAllocationQuotaReachedError(valmebex.mitavik.stun.Message e)
		{
			return new valmebex.mitavik.stun.turn.AllocationQuotaReachedError("Server responded with 486 Allocation Quota Reached.");
		}

		private static valmebex.mitavik.Error createRoleConflictError(valmebex.mitavik.stun.Message e)
		{
			// Both ICE-CONTROLLED and ICE-CONTROLLING are read and passed on unchecked, so either
			// or both may be null in the resulting RoleConflictError.
			var controlledAttribute = e.getIceControlled();

			return new valmebex.mitavik.stun.ice.RoleConflictError("Server responded with 487 Role Conflict.", controlledAttribute, e.getIceControlling());
		}

		private static valmebex.mitavik.Error createServerError(valmebex.mitavik.stun.Message e)
		{
			return new valmebex.mitavik.stun.ServerError("Server responded with 500 Server Error.");
		}

		private static valmebex.mitavik.Error createInsufficientCapacityError(valmebex.mitavik.stun.Message e)
		{
			return new valmebex.mitavik.stun.turn.InsufficientCapacityError("Server responded with 508 Insufficient Capacity.");
		}

		#endregion
		#region Constructors

		/// <summary>
		/// The message text is wrapped in a new java.lang.Exception for the base class; it is not
		/// stored in _message.
		/// </summary>
		public Error(valmebex.mitavik.ErrorCode errorCode, string message)
			: base(errorCode, new  java.lang.Exception(message))
		{

		}

		public virtual string getMessage()
		{
			return this._message;
		}

		/// <summary>
		/// Compares the base ErrorCode against each known value in turn and returns the first
		/// match. The numbers are the same set that createStunError switches on, e.g.
		/// StunStaleNonce gives 438.
		/// </summary>
		public virtual int getStunErrorCode()
		{
			var errorCode = base.getErrorCode();

			if (errorCode == valmebex.mitavik.ErrorCode.StunTryAlternate) { return 300; }
			if (errorCode == valmebex.mitavik.ErrorCode.StunBadRequest) { return 400; }
			if (errorCode == valmebex.mitavik.ErrorCode.StunUnauthorized) { return 401; }
			if (errorCode == valmebex.mitavik.ErrorCode.StunTurnForbidden) { return 403; }
			if (errorCode == valmebex.mitavik.ErrorCode.StunTurnMobilityForbidden) { return 405; }
			if (errorCode == valmebex.mitavik.ErrorCode.StunUnknownAttribute) { return 420; }
			if (errorCode == valmebex.mitavik.ErrorCode.StunStaleCredentials) { return 430; }
			if (errorCode == valmebex.mitavik.ErrorCode.StunIntegrityCheckFailure) { return 431; }
			if (errorCode == valmebex.mitavik.ErrorCode.StunMissingUsername) { return 432; }
			if (errorCode == valmebex.mitavik.ErrorCode.StunTurnAllocationMismatch) { return 437; }
			if (errorCode == valmebex.mitavik.ErrorCode.StunStaleNonce) { return 438; }
			if (errorCode == valmebex.mitavik.ErrorCode.StunAddressFamilyNotSupported) { return 440; }
			if (errorCode == valmebex.mitavik.ErrorCode.StunTurnWrongCredentials) { return 441; }
			if (errorCode == valmebex.mitavik.ErrorCode.StunTurnUnsupportedTransportProtocol) { return 442; }
			if (errorCode == valmebex.mitavik.ErrorCode.StunTurnPeerAddressFamilyMismatch) { return 443; }
			if (errorCode == valmebex.mitavik.ErrorCode.StunTurnConnectionAlreadyExists) { return 446; }
			if (errorCode == valmebex.mitavik.ErrorCode.StunTurnConnectionTimeoutOrFailure) { return 447; }
			if (errorCode == valmebex.mitavik.ErrorCode.StunTurnAllocationQuotaReached) { return 486; }
			if (errorCode == valmebex.mitavik.ErrorCode.StunIceRoleConflict) { return 487; }
			if (errorCode == valmebex.mitavik.ErrorCode.StunServerError) { return 500; }
			if (errorCode == valmebex.mitavik.ErrorCode.StunTurnInsufficientCapacity) { return 508; }

			// Any ErrorCode not listed above, such as StunInvalidErrorCode, gives -1.
			return -1;
		}

		public virtual void setMessage(string value)
		{
			this._message = value;
		}
		#endregion
	}
}
