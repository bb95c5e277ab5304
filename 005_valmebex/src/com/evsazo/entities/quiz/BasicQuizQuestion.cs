/*
 * A question built from one node as the prompt, a list of answer nodes and an int grade. Both node
 * references are typed as QuizNodeBase, so any node subclass can serve as prompt or answer.
 */
using IKVM.Attributes;

namespace com.evsazo.entities.quiz
{
	public class BasicQuizQuestion : QuizQuestionBase
	{
		internal QuizNodeBase question;

		[Signature("Ljava/util/List<Lcom/evsazo/entities/quiz/QuizNodeBase;>;")]
		internal global::java.util.List answers;

		internal int grade;

		public BasicQuizQuestion()
		{
			// Starts grade at -1 instead of the int default 0, so a question whose grade was never
			// set reads -1.
			this.grade = -1;
		}

		public virtual int getGrade()
		{
			return this.grade;
		}

		public virtual void setGrade(int grade)
		{
			this.grade = grade;
		}

		public virtual QuizNodeBase getQuestion()
		{
			return this.question;
		}

		public virtual void setQuestion(QuizNodeBase question)
		{
			this.question = question;
		}

		[Signature("()Ljava/util/List<Lcom/evsazo/entities/quiz/QuizNodeBase;>;")]
		public virtual global::java.util.List getAnswers()
		{
			return this.answers;
		}

		[Signature("(Ljava/util/List<Lcom/evsazo/entities/quiz/QuizNodeBase;>;)V")]
		public virtual void setAnswers(global::java.util.List answers)
		{
			this.answers = answers;
		}
	}
}
