/*
 * Abstract root of quiz questions; the JSON "@class" property lets Jackson restore the exact
 * question subclass.
 */
using com.fasterxml.jackson.annotation;

namespace com.evsazo.entities.quiz
{
	[JsonTypeInfo(use = JsonTypeInfo.Id.__Enum.CLASS, include = JsonTypeInfo.As.__Enum.PROPERTY, property = "@class")]
	public abstract class QuizQuestionBase : global::java.lang.Object
	{
		public QuizQuestionBase()
		{
		}
	}
}
