/*
 * Payload for an app configuration command. It carries an mcmId, product id and title, a
 * configuration name and an isApply flag, and it reports a fixed description and the ovf
 * permission. No method here reads those fields, so their meaning comes from the code that builds
 * and consumes the command.
 */
using System;
using IKVM.Attributes;
using evsazo.security;
using java.lang;
using Boolean = java.lang.Boolean;

namespace com.evsazo.entities.commands
{
  [Serializable]
  public class CommandAfwAppConfigurations : CommandData
  {
    internal string mcmId;
    internal string productId;
    internal string productTitle;
    /// <summary>
    /// Boxed, so it may be null; getIsApply returns it as stored, and unboxing a null value throws
    /// NullPointerException.
    /// </summary>
    internal Boolean isApply;
    internal string configurationName;

    [LineNumberTable(17)]
    public virtual string getProductTitle()
    {
      return this.productTitle;
    }

    [LineNumberTable(new byte[] {159, 137, 98, 104})]
    public virtual void setProductTitle(string productTitle)
    {
      this.productTitle = productTitle;
    }

    [LineNumberTable(27)]
    public virtual string getConfigurationName()
    {
      return this.configurationName;
    }

    [LineNumberTable(new byte[] {159, 135, 162, 104})]
    public virtual void setConfigurationName(string configurationName)
    {
      this.configurationName = configurationName;
    }

    [LineNumberTable(37)]
    public virtual Boolean getIsApply()
    {
      return this.isApply;
    }

    [LineNumberTable(new byte[] {159, 132, 98, 104})]
    public virtual void setIsApply(Boolean isApply)
    {
      this.isApply = isApply;
    }

    [LineNumberTable(45)]
    public virtual string getProductId()
    {
      return this.productId;
    }

    [LineNumberTable(new byte[] {159, 130, 98, 104})]
    public virtual void setProductId(string productId)
    {
      this.productId = productId;
    }

    [LineNumberTable(53)]
    public virtual string getMcmId()
    {
      return this.mcmId;
    }

    [LineNumberTable(new byte[] {159, 128, 98, 104})]
    public virtual void setMcmId(string mcmId)
    {
      this.mcmId = mcmId;
    }

    /// <summary>
    /// Leaves every field null; the setters fill them in afterwards.
    /// </summary>
    [LineNumberTable(new byte[] {159, 127, 66, 105})]
    public CommandAfwAppConfigurations()
    {
    }

    [LineNumberTable(65)]
    public override CommandData genMockData()
    {
      // Returns null, so this type has no sample data.
      return null;
    }

    [LineNumberTable(71)]
    public override string createDesc()
    {
      // Gives the same text for every instance, whatever productTitle or configurationName hold.
      return "AFW App Configurations";
    }

    [LineNumberTable(75)]
    public override ACLConsts.PermissionsAC1 getPermission()
    {
      return ACLConsts.PermissionsAC1.ovf;
    }
  }
}
