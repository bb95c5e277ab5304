/*
 * Describes one remote command execution as plain data: the command and its argument list, the
 * authority, whether to wait for exit and collect output, an output size limit, a success code, a
 * script flag and extra properties. Each accessor reads or writes one field with no checks.
 */
using System.Runtime.CompilerServices;
using java.lang;
using java.util;

namespace com.evsazo.entities
{
	public class RemoteExecItem : RepositoryItemBase
	{
		internal string command;


		
		internal ArrayList args;


		internal string authority;


		/// <summary>
		/// These flags and numbers use boxed Boolean and Integer, so each can stay null to mean
		/// unset. Unboxing such a null throws.
		/// </summary>
		internal Boolean waitForExit;


		internal Boolean collectOutput;


		internal Integer maxOutSize;


		internal Integer successCode;


		internal Boolean isScript;


		public virtual Boolean getIsScript()
		{
			return isScript;
		}


		public virtual void setIsScript(Boolean script)
		{
			isScript = script;
		}


		public RemoteExecItem()
		{
		}


		public virtual Integer getSuccessCode()
		{
			return successCode;
		}


		public virtual void setSuccessCode(Integer successCode)
		{
			this.successCode = successCode;
		}


		public virtual Integer getMaxOutSize()
		{
			return maxOutSize;
		}


		public virtual void setMaxOutSize(Integer maxOutSize)
		{
			this.maxOutSize = maxOutSize;
		}


		public virtual Boolean getCollectOutput()
		{
			return collectOutput;
		}


		public virtual void setCollectOutput(Boolean collectOutput)
		{
			this.collectOutput = collectOutput;
		}


		public virtual string getCommand()
		{
			return command;
		}


		public virtual void setCommand(string command)
		{
			this.command = command;
		}


		/// <summary>
		/// Returns the stored list itself, so changes the caller makes show up in this item.
		/// </summary>
		public virtual ArrayList getArgs()
		{
			return args;
		}


		public virtual void setArgs(ArrayList args)
		{
			this.args = args;
		}


		public virtual string getAuthority()
		{
			return authority;
		}


		public virtual void setAuthority(string authority)
		{
			this.authority = authority;
		}


		public virtual Boolean getWaitForExit()
		{
			return waitForExit;
		}


		public virtual void setWaitForExit(Boolean waitForExit)
		{
			this.waitForExit = waitForExit;
		}


		
		internal HashMap props;


		public virtual HashMap getProps()
		{
			return props;
		}


		public virtual void setProps(HashMap props)
		{
			this.props = props;
		}


		
		/// <summary>
		/// Constant string equal to its own name. setAuthority accepts it like any other string.
		/// </summary>
		public const string AUTHORITY_SYSTEM = "AUTHORITY_SYSTEM";
	}
}
