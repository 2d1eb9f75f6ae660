/*
 * Marks any code element with a category string, which defaults to "Default"; equality and hashing
 * depend only on that string.
 */
using System;

[AttributeUsage(AttributeTargets.All)]
public class CategoryAttribute : Attribute {

	private string category;

	public string Category {
		get { return category; }
	}

	public CategoryAttribute() : this("Default") {}

	public CategoryAttribute(string category) { this.category = category; }

	/// <summary>
	/// Two instances are equal when their category strings match exactly, with case counting.
	/// </summary>
	public override bool Equals(object obj) {
		return (
		 (obj == this) || ((obj is CategoryAttribute) && (Category.Equals(((CategoryAttribute)obj).Category)))
		);
	}

	public override int GetHashCode() {
		return Category.GetHashCode();
	}

}
