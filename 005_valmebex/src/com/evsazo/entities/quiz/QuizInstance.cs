/*
 * Records one run of a quiz: which QuizItem is used, its domain, owner and name, the set of
 * student devices, per-student results, and start and end times. All fields are plain, with
 * getters and setters, and are null until set. No setter validates input; for instance, nothing
 * checks that endTime follows startTime or that each result's deviceID belongs to a device in
 * students.
 */
using IKVM.Attributes;

namespace com.evsazo.entities.quiz
{
	public class QuizInstance : global::java.lang.Object
	{
		/// <summary>
		/// Spring Data's Id annotation marks this field as the identifier when the object is mapped
		/// to a store.
		/// </summary>
		[global::org.springframework.data.annotation.Id]
		internal global::System.String id;

		internal QuizItem quizItem;
		internal global::System.String domain;
		internal global::System.String owner;
		internal global::System.String name;

		/// <summary>
		/// Kept as a Set, so whether two devices count as duplicates depends on the Set
		/// implementation passed to setStudents.
		/// </summary>
		[Signature("Ljava/util/Set<Lcom/evsazo/entities/Device;>;")]
		internal global::java.util.Set students;

		[Signature("Ljava/util/List<Lcom/evsazo/entities/quiz/StudentQuizResult;>;")]
		internal global::java.util.List studentQuizResults;

		/// <summary>
		/// java.util.Date objects are mutable and stored by reference, so changing a Date after
		/// setting it also changes this instance's time.
		/// </summary>
		internal global::java.util.Date startTime;
		internal global::java.util.Date endTime;

		public QuizInstance()
		{
		}

		public virtual global::System.String getDomain()
		{
			return this.domain;
		}

		public virtual QuizItem getQuizItem()
		{
			return this.quizItem;
		}

		public virtual void setQuizItem(QuizItem quizItem)
		{
			this.quizItem = quizItem;
		}

		public virtual void setDomain(global::System.String domain)
		{
			this.domain = domain;
		}

		public virtual global::System.String getOwner()
		{
			return this.owner;
		}

		public virtual void setOwner(global::System.String owner)
		{
			this.owner = owner;
		}

		public virtual global::System.String getId()
		{
			return this.id;
		}

		public virtual void setId(global::System.String id)
		{
			this.id = id;
		}

		public virtual global::System.String getName()
		{
			return this.name;
		}

		public virtual void setName(global::System.String name)
		{
			this.name = name;
		}

		[Signature("()Ljava/util/Set<Lcom/evsazo/entities/Device;>;")]
		public virtual global::java.util.Set getStudents()
		{
			return this.students;
		}

		[Signature("(Ljava/util/Set<Lcom/evsazo/entities/Device;>;)V")]
		public virtual void setStudents(global::java.util.Set students)
		{
			this.students = students;
		}

		[Signature("()Ljava/util/List<Lcom/evsazo/entities/quiz/StudentQuizResult;>;")]
		public virtual global::java.util.List getStudentQuizResults()
		{
			return this.studentQuizResults;
		}

		[Signature("(Ljava/util/List<Lcom/evsazo/entities/quiz/StudentQuizResult;>;)V")]
		public virtual void setStudentQuizResults(global::java.util.List studentQuizResults)
		{
			this.studentQuizResults = studentQuizResults;
		}

		public virtual global::java.util.Date getStartTime()
		{
			return this.startTime;
		}

		public virtual void setStartTime(global::java.util.Date startTime)
		{
			this.startTime = startTime;
		}

		public virtual global::java.util.Date getEndTime()
		{
			return this.endTime;
		}

		public virtual void setEndTime(global::java.util.Date endTime)
		{
			this.endTime = endTime;
		}
	}
}
