/*
 * Adds nothing to BasicQuizQuestion; only its distinct class tells it apart.
 */
namespace com.evsazo.entities.quiz
{
	public class MultipleAnswersQuizQuestion : BasicQuizQuestion
	{
		public MultipleAnswersQuizQuestion()
		{
		}
	}
}
