/*
 * A basic node plus a free-text answer and a grade. The grade here is a boxed Integer that starts
 * null, unlike BasicQuizQuestion's int grade, which starts at -1.
 */
namespace com.evsazo.entities.quiz
{
	public class WriteableQuizNode : BasicQuizNode
	{
		internal global::System.String theAnswer;
		internal global::java.lang.Integer grade;

		public virtual global::java.lang.Integer getGrade()
		{
			return this.grade;
		}

		public virtual void setGrade(global::java.lang.Integer grade)
		{
			this.grade = grade;
		}

		public virtual global::System.String getTheAnswer()
		{
			return this.theAnswer;
		}

		public virtual void setTheAnswer(global::System.String theAnswer)
		{
			this.theAnswer = theAnswer;
		}

		public WriteableQuizNode()
		{
		}
	}
}
