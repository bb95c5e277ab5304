/*
 * Payload for an advanced messaging command. It wraps one AdvancedMessagingItem, describes itself
 * by that item's repository name, requires the ovl permission, and asks for an Android target
 * whose minimum version depends on the message type.
 */
using System;
using IKVM.Attributes;
using evsazo.security;
using java.lang;
using org.apache.commons.lang3;

namespace com.evsazo.entities.commands
{
  [Serializable]
  public class CommandAdvancedMessaging : CommandData
  {
    internal AdvancedMessagingItem advancedMessagingItem;

    [LineNumberTable(19)]
    public virtual AdvancedMessagingItem getAdvancedMessagingItem()
    {
      return this.advancedMessagingItem;
    }

    [LineNumberTable(new byte[] {159, 137, 162, 104})]
    public virtual void setAdvancedMessagingItem(AdvancedMessagingItem advancedMessagingItem)
    {
      this.advancedMessagingItem = advancedMessagingItem;
    }

    [LineNumberTable(10)]
    public CommandAdvancedMessaging()
    {
    }

    [LineNumberTable(13)]
    public override CommandData genMockData()
    {
      // Returns null, so this type produces no sample payload.
      return null;
    }

    [LineNumberTable(28)]
    public override string createDesc()
    {
      // Throws if advancedMessagingItem is still null; for an item named Alerts the result is
      // "Advanced Messaging : Alerts".
      return new StringBuilder().append("Advanced Messaging : ").append(this.advancedMessagingItem.getRepositoryItemName()).toString();
    }

    [LineNumberTable(33)]
    public override ACLConsts.PermissionsAC1 getPermission()
    {
      return ACLConsts.PermissionsAC1.ovl;
    }

    [LineNumberTable(new byte[] {159, 133, 130, 103, 127, 10, 127, 21, 140})]
    public override CommandRequirements getCommandRequirements()
    {
      CommandRequirements commandRequirements = CommandRequirements.createANDROID();
      // Only a non-empty type other than imageAndSound (compared in any case) raises the minimum
      // version; an empty type or imageAndSound keeps the createANDROID defaults.
      if (!StringUtils.isEmpty(this.advancedMessagingItem.getAdvMsgType()) && !StringUtils.equalsIgnoreCase(this.advancedMessagingItem.getAdvMsgType(), "imageAndSound"))
        commandRequirements.minVersion = 250601740;
      return commandRequirements;
    }
  }
}
