/*
 * Hands out HttpTransfer instances through a replaceable static creation function. getHttpTransfer
 * installs DefaultTransferCreator when none is set and calls the function, falling back to a new
 * HttpWebRequestTransfer when it returns null.
 */
using System;
using IKVM.Attributes;

namespace valmebex.mitavik
{
	public class HttpTransferFactory : java.lang.Object
	{
		/// <summary>
		/// Shared by all callers; setting it changes what every later getHttpTransfer call returns,
		/// and setting null restores the default on the next call.
		/// </summary>
		[Signature("Lfm/mitavik/IFunction0<Lfm/mitavik/HttpTransfer;>;")]
		private static IFunction0 _createHttpTransfer;

		public static HttpTransfer getHttpTransfer()
		{
			if (getCreateHttpTransfer() == null)
			{
				setCreateHttpTransfer(new DefaultTransferCreator());
			}
			HttpTransfer httpTransfer = (HttpTransfer)getCreateHttpTransfer().invoke();
			if (httpTransfer == null)
			{
				httpTransfer = defaultCreateHttpTransfer();
			}
			return httpTransfer;
		}

		[LineNumberTable(12)]
		internal static HttpTransfer defaultCreateHttpTransfer()
		{
			return new HttpWebRequestTransfer();
		}

		[Signature("()Lfm/mitavik/IFunction0<Lfm/mitavik/HttpTransfer;>;")]
		[LineNumberTable(21)]
		public static IFunction0 getCreateHttpTransfer()
		{
			return _createHttpTransfer;
		}

		[Signature("(Lfm/mitavik/IFunction0<Lfm/mitavik/HttpTransfer;>;)V")]
		public static void setCreateHttpTransfer(IFunction0 value)
		{
			_createHttpTransfer = value;
		}

		public HttpTransferFactory()
		{
		}

		[Signature("Ljava/lang/Object;Lfm/mitavik/IFunctionDelegate0<Lfm/mitavik/HttpTransfer;>;")]
		[Implements(new string[] { "fm.mitavik.IFunctionDelegate0" })]
		internal sealed class DefaultTransferCreator : java.lang.Object, IFunctionDelegate0, IFunction0
		{
			public HttpTransfer invoke()
			{
				return HttpTransferFactory.defaultCreateHttpTransfer();
			}

			internal DefaultTransferCreator()
			{
			}

			// Fixed id, the same for every DefaultTransferCreator instance.
			public string getId()
			{
				return "fm.mitavik.HttpTransferFactory.defaultCreateHttpTransfer";
			}

			object IFunction0.invoke()
			{
				return this.invoke();
			}
		}
	}
}
