/*
 * Represents a STUN 401 Unauthorized failure as an Error that carries the server's nonce and realm
 * attributes, either of which may be null. The three constructors all chain into the one that
 * takes nonce, realm and message. That constructor passes the StunUnauthorized code and the
 * message to the base. getDescription builds the caller-facing text from the code, the message,
 * the nonce and the realm.
 */
using System;
using valmebex.mitavik;

namespace valmebex.mitavik.stun
{
    public class UnauthorizedStunError : Error
    {

		private NonceAttribute _nonce;
		private RealmAttribute _realm;

		public virtual NonceAttribute getNonce()
		{
			return _nonce;
		}

		public virtual RealmAttribute getRealm()
		{
			return _realm;
		}

		
		public UnauthorizedStunError(NonceAttribute nonce, RealmAttribute realm, string message) : base(ErrorCode.StunUnauthorized, message)
		{
			setNonce(nonce);
			setRealm(realm);
			return;
		}

		private void setNonce(NonceAttribute value)
		{
			_nonce = value;
		}

		private void setRealm(RealmAttribute value)
		{
			_realm = value;
		}

		public UnauthorizedStunError(string message) : this((NonceAttribute)null, (RealmAttribute)null, message)
		{
		}

		
		/// <summary>
		/// When no message was given, this stores a default in the base, so the default stays after
		/// the call. A null nonce or realm prints as missing instead of its value.
		/// </summary>
		public override string getDescription()
		{
			string errorCode = base.getErrorCode().toString();
			if (base.getMessage() == null)
			{
				base.setMessage("Server responded with 401 Unauthorized.");
			}
			string message = base.getMessage();
			return StringExtensions.concat(StringExtensions.concat(StringExtensions.concat(errorCode, " ", java.lang.String.instancehelper_trim(message)), " Nonce: ", (this.getNonce() == null) ? "missing" : this.getNonce().getValue()), " Realm: ", (this.getRealm() == null) ? "missing" : this.getRealm().getValue());
		}

		public UnauthorizedStunError() : this((string)null)
		{
		}
	}
}
