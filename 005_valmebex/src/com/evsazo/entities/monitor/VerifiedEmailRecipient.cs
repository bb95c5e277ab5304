/*
 * Stores an email address for an account as a Spring Data MongoDB document in the
 * verifiedEmailRecipient collection. The record carries a status, a verification token with its
 * expiry, and creation and verification times. The class only holds these values through getters
 * and setters, and the two constants name the status values it expects. Jackson omits null fields
 * when it serializes the record.
 */
using VerifiedEmailRecipient = com.evsazo.entities.monitor.VerifiedEmailRecipient;
using java.util;
using System;
using System.Runtime.CompilerServices;
using System.Security;
using IKVM.Attributes;
using IKVM.Runtime;
using com.fasterxml.jackson.annotation;
using org.springframework.data.annotation;
using org.springframework.data.mongodb.core.mapping;

namespace com.evsazo.entities.monitor
{ 

	

	[JsonInclude(JsonInclude.Include.NON_NULL)]
[Document(collection="verifiedEmailRecipient")]
public class VerifiedEmailRecipient : java.lang.Object
{
	/// <summary>
	/// The status field is a plain string and setStatus does not check it, so a value other than
	/// these two constants can be stored.
	/// </summary>
	public const string STATUS_PENDING = "PENDING";

	public const string STATUS_VERIFIED = "VERIFIED";

	[Id]
	private string id;
	private string account;
	private string email;
	private string status;
	private string verificationToken;
	/// <summary>
	/// Date objects are mutable and the getters return the stored reference. A caller that changes
	/// a returned Date changes this record too. Each date is null until it is set.
	/// </summary>
	private Date tokenExpiry;
	private Date createdAt;
	private Date verifiedAt;
	private string createdBy;

	/// <summary>
	/// The class has no equals or hashCode override. Two records with identical fields are
	/// therefore still different objects, compared by reference.
	/// </summary>
	[LineNumberTable(11)]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public VerifiedEmailRecipient()
	{
	}

	[LineNumberTable(36)]
	public virtual string getId() => id;

	[LineNumberTable(new byte[] { 159, 132, 66, 104 })]
	public virtual void setId(string id) => this.id = id;

	[LineNumberTable(44)]
	public virtual string getAccount() => account;

	[LineNumberTable(new byte[] { 159, 130, 66, 104 })]
	public virtual void setAccount(string account) => this.account = account;

	[LineNumberTable(52)]
	public virtual string getEmail() => email;

	[LineNumberTable(new byte[] { 159, 128, 66, 104 })]
	public virtual void setEmail(string email) => this.email = email;

	[LineNumberTable(60)]
	public virtual string getStatus() => status;

	[LineNumberTable(new byte[] { 159, 126, 66, 104 })]
	public virtual void setStatus(string status) => this.status = status;

	[LineNumberTable(68)]
	public virtual string getVerificationToken() => verificationToken;

	[LineNumberTable(new byte[] { 159, 124, 66, 104 })]
	public virtual void setVerificationToken(string verificationToken) => this.verificationToken = verificationToken;

	[LineNumberTable(76)]
	public virtual Date getTokenExpiry() => tokenExpiry;

	[LineNumberTable(new byte[] { 159, 122, 66, 104 })]
	public virtual void setTokenExpiry(Date tokenExpiry) => this.tokenExpiry = tokenExpiry;

	[LineNumberTable(84)]
	public virtual Date getCreatedAt() => createdAt;

	[LineNumberTable(new byte[] { 159, 120, 66, 104 })]
	public virtual void setCreatedAt(Date createdAt) => this.createdAt = createdAt;

	[LineNumberTable(92)]
	public virtual Date getVerifiedAt() => verifiedAt;

	[LineNumberTable(new byte[] { 159, 118, 66, 104 })]
	public virtual void setVerifiedAt(Date verifiedAt) => this.verifiedAt = verifiedAt;

	[LineNumberTable(100)]
	public virtual string getCreatedBy() => createdBy;

	[LineNumberTable(new byte[] { 159, 116, 66, 104 })]
	public virtual void setCreatedBy(string createdBy) => this.createdBy = createdBy;
}
}
