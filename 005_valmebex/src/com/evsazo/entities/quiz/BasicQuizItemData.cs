/*
 * One concrete quiz payload for QuizItem's QuizItemDataBase slot: an ordered list of questions,
 * each typed as QuizQuestionBase so any question subclass fits. The list is stored by reference.
 */
using IKVM.Attributes;

namespace com.evsazo.entities.quiz
{
	public class BasicQuizItemData : QuizItemDataBase
	{
		[Signature("Ljava/util/List<Lcom/evsazo/entities/quiz/QuizQuestionBase;>;")]
		internal global::java.util.List questions;

		public BasicQuizItemData()
		{
		}

		[Signature("()Ljava/util/List<Lcom/evsazo/entities/quiz/QuizQuestionBase;>;")]
		public virtual global::java.util.List getQuestions()
		{
			return this.questions;
		}

		[Signature("(Ljava/util/List<Lcom/evsazo/entities/quiz/QuizQuestionBase;>;)V")]
		public virtual void setQuestions(global::java.util.List questions)
		{
			this.questions = questions;
		}
	}
}
