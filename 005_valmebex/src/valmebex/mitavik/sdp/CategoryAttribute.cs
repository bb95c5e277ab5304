using System;

namespace valmebex.mitavik.sdp {
	/// <summary>
	/// Category attribute (a-cat).
	/// </summary>
	public class CategoryAttribute : Attribute {

		#region Fields

		/// <summary>
		/// The category is fixed at construction, since the only setter is private and is called
		/// only from the constructor.
		/// </summary>
		private string _category;

		#endregion

		#region Constructors

		/// <summary>
		/// Create a new instance of CategoryAttribute.
		/// </summary>
		/// <param name="category">The category.</param>
		public CategoryAttribute(string category){
			// The type is set before the null check, but a null category still ends construction
			// with an exception, so no instance leaves in that state.
			setAttributeType(AttributeType.CategoryAttribute);
			// A null category is rejected, so getAttributeValue never returns null.
			if(category == null) {
				throw new System.Exception("category cannot be null.");
			}
			setCategory(category);
		}

		#endregion

		#region Getters/Setters

		/// <summary>
		/// Gets the category.
		/// </summary>
		/// <returns>The category.</returns>
		virtual public string getCategory() {
			return _category;
		}

		/// <summary>
		/// Sets the category.
		/// </summary>
		/// <param name="value">The category.</param>
		private void setCategory(string value) {
			_category = value;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Gets the attribute value.
		/// </summary>
		/// <returns>The attribute value.</returns>
		protected internal override string getAttributeValue() {
			// The category text is written out unchanged as the attribute value.
			return getCategory();
		}

		/// <summary>
		/// Creates a category attribute from its attribute value.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <returns>The category attribute.</returns>
		public static CategoryAttribute fromAttributeValue(string value) {
			// The value is passed straight to the constructor, so a null value throws there and
			// the text is otherwise not altered.
			return new CategoryAttribute(value);
		}

		#endregion
	}
}
