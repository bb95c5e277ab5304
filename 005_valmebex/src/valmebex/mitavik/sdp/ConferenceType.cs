using System;



namespace valmebex.mitavik.sdp
{
	/// <summary>
	///  Conference types used by the conference type attribute.
	/// </summary>	
	public abstract class ConferenceType
		:java.lang.Object
	{
		/// <summary>
		///  Gets the broadcast conference type.
		/// </summary>
		/// <returns>The broadcast conference type.</returns>	
		public static string getBroadcast(){return @"broadcast";}


		/// <summary>
		///  Gets the H332 conference type.
		/// </summary>
		/// <returns>The H332 conference type.</returns>	
		public static string getH332(){return @"H332";}


		/// <summary>
		///  Gets the meeting conference type.
		/// </summary>
		/// <returns>The meeting conference type.</returns>	
		public static string getMeeting(){return @"meeting";}


		/// <summary>
		///  Gets the moderated conference type.
		/// </summary>
		/// <returns>The moderated conference type.</returns>	
		public static string getModerated(){return @"moderated";}


		/// <summary>
		///  Gets the test conference type.
		/// </summary>
		/// <returns>The test conference type.</returns>	
		public static string getTest(){return @"test";}
		/// <summary>
		/// This abstract class only holds the exact token text for each type, with its case as
		/// written, such as "H332" in upper case. ConferenceTypeAttribute does not check its value
		/// against these names.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public ConferenceType(){}
	}

}
