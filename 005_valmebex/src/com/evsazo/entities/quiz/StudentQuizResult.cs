/*
 * Pairs a device id string with a QuizItem holding that student's result. The device is referred
 * to by id only, not by a Device reference.
 */
namespace com.evsazo.entities.quiz
{
	public class StudentQuizResult : global::java.lang.Object
	{
		internal global::System.String deviceID;
		internal QuizItem result;

		public StudentQuizResult()
		{
		}

		public virtual global::System.String getDeviceID()
		{
			return this.deviceID;
		}

		public virtual void setDeviceID(global::System.String deviceID)
		{
			this.deviceID = deviceID;
		}

		public virtual QuizItem getResult()
		{
			return this.result;
		}

		public virtual void setResult(QuizItem result)
		{
			this.result = result;
		}
	}
}
