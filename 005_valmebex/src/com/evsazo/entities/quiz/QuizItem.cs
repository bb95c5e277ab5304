/*
 * A repository item carrying quiz content. Because it is a RepositoryItemBase, it can sit in
 * ProfileSubItem.repoItem, and its payload is any QuizItemDataBase subclass.
 */
using com.evsazo.entities.profiles;

namespace com.evsazo.entities.quiz
{
	public class QuizItem : RepositoryItemBase
	{
		internal QuizItemDataBase quizItemDataBase;

		public QuizItem()
		{
		}

		public virtual QuizItemDataBase getQuizItemDataBase()
		{
			return this.quizItemDataBase;
		}

		public virtual void setQuizItemDataBase(QuizItemDataBase quizItemDataBase)
		{
			this.quizItemDataBase = quizItemDataBase;
		}
	}
}
