/*
 * A quiz node with an image hash and a text, both plain strings stored unchecked, so either may be
 * null. Subclasses add selection or written-answer state on top.
 */
namespace com.evsazo.entities.quiz
{
	public class BasicQuizNode : QuizNodeBase
	{
		internal global::System.String imageHash;
		internal global::System.String text;

		public BasicQuizNode()
		{
		}

		public virtual global::System.String getImageHash()
		{
			return this.imageHash;
		}

		public virtual void setImageHash(global::System.String imageHash)
		{
			this.imageHash = imageHash;
		}

		public virtual global::System.String getText()
		{
			return this.text;
		}

		public virtual void setText(global::System.String text)
		{
			this.text = text;
		}
	}
}
