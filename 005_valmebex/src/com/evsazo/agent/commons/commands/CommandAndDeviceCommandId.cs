/*
 * Pairs a command entity with a device command id and carries the state of one run of that
 * command: string headers, a map of internal properties, flags for where it came from, its status,
 * a reported failure, workflow references and a pre-reboot flag. The headers and property maps are
 * created on first add, and the readers return null, false or 0 when a map is absent. The workflow
 * sub-step is stored as a string under "subStep" and is parsed back to an int when read.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;


namespace com.evsazo.agent.commons.commands
{
	public class CommandAndDeviceCommandId : java.lang.Object
	{
		internal com.evsazo.entities.commands.Command command;
		internal string deviceCommandID;
		/// <summary>
		/// Stays null until addHeader creates it, so getHeaders can return null.
		/// </summary>
		[Signature("Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;")]
		public java.util.HashMap headers;
		/// <summary>
		/// Both constructors create this map, but setInternalProps can set it to null, which is why
		/// every accessor checks for null first.
		/// </summary>
		[Signature("Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;")]
		private java.util.HashMap internalProps;

		public bool isFromPendingOp;
		public bool isFromWorkflow;

		public com.evsazo.entities.CommandStatus commandStatus;

		public java.lang.Exception reportedFailure = null;

		public com.evsazo.entities.workflow.WorkFlowListEntry workFlowListEntry = null;

		public com.evsazo.entities.commands.CommandWorkflow commandWorkflow = null;

		public bool onPreReboot = false;

		[MethodImplAttribute(MethodImplOptions.NoInlining)] public virtual string getInternalStringProp(string key) {
			 {
				if (internalProps == null)
				{
					return null;
				}
				// The cast fails if the value under key was stored as a non-string through
				// addInternalObjProp.
				return (string) internalProps.get(key);
			}
		}

		[Signature("()Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;")]
		public virtual java.util.HashMap getHeaders() {
			return headers;
		}

		[Signature("()Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;")]
		public virtual java.util.HashMap getInternalProps() {
			return internalProps;
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)] public virtual object getInternalObjProp(string key) {
			 {
				if (internalProps == null)
				{
					return null;
				}
				return internalProps.get(key);
			}
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)] public CommandAndDeviceCommandId() : base() {
			internalProps = new java.util.HashMap();
		}

		public virtual com.evsazo.entities.commands.Command getCommand() {
			return this.command;
		}

		public virtual void setCommand(com.evsazo.entities.commands.Command command) {
			this.command = command;
		}

		public virtual string getDeviceCommandID() {
			return deviceCommandID;
		}

		public virtual void setDeviceCommandID(string deviceCommandID) {
			this.deviceCommandID = deviceCommandID;
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)] public CommandAndDeviceCommandId(com.evsazo.entities.commands.Command command, string deviceCommandID) : base() {
			 {
				internalProps = new java.util.HashMap();
				this.command = command;
				this.deviceCommandID = deviceCommandID;
			}
		}

		/// <summary>
		/// Creates the map on first use; a repeated key replaces the earlier value.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)] public virtual void addHeader(string key, string val) {
			 {
				if (headers == null)
				{
					headers = new java.util.HashMap();
				}
				headers.put(key, val);
			}
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)] public virtual void addInternalStringProp(string key, string val) {
			 {
				if (internalProps == null)
				{
					internalProps = new java.util.HashMap();
				}
				internalProps.put(key, val);
			}
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)] public virtual void addInternalObjProp(string key, object val) {
			 {
				if (internalProps == null)
				{
					internalProps = new java.util.HashMap();
				}
				internalProps.put(key, val);
			}
		}

		[Signature("(Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;)V")]
		public virtual void setInternalProps(java.util.HashMap internalProps) {
			this.internalProps = internalProps;
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)] public virtual void removeInternalPropsVal(string key) {
			 {
				if (internalProps != null)
				{
					internalProps.remove(key);
				}
			}
		}

		/// <summary>
		/// Only the presence of "stop_retrying" counts; its value is never read.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)] public virtual bool isStopRetrying() {
			 {
				if (headers == null)
				{
					return false;
				}
				if (headers.containsKey("stop_retrying"))
				{
					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Example: "subStep" holding "3" gives 3, and a missing key or a null map gives 0. A
		/// stored value that is not numeric makes parseInt throw.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)] public virtual int getWorkflowSubStep() {
			 {
				if (internalProps == null)
				{
					return 0;
				}
				if (internalProps.containsKey("subStep"))
				{
					return java.lang.Integer.parseInt(getInternalStringProp("subStep"));
				}
				return 0;
			}
		}
	}


}
