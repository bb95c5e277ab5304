/*
 * A basic node plus two Boolean flags, selected and correct. Because they are boxed, each can be
 * null as well as true or false, so readers must not unbox them blindly.
 */
namespace com.evsazo.entities.quiz
{
	public class SelectableQuizNode : BasicQuizNode
	{
		internal global::java.lang.Boolean selected;
		internal global::java.lang.Boolean correct;

		public SelectableQuizNode()
		{
		}

		public virtual global::java.lang.Boolean getSelected()
		{
			return this.selected;
		}

		public virtual void setSelected(global::java.lang.Boolean selected)
		{
			this.selected = selected;
		}

		public virtual global::java.lang.Boolean getCorrect()
		{
			return this.correct;
		}

		public virtual void setCorrect(global::java.lang.Boolean correct)
		{
			this.correct = correct;
		}
	}
}
