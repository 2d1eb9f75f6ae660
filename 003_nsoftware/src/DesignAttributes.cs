/*
 * Declares designer-style attributes. Each constructor accepts an argument and keeps nothing, so
 * applying one attaches only the attribute itself. Reflection can find these attributes but reads
 * no value from them. AttributeUsage limits each one to classes or to properties.
 */
using System;

[AttributeUsage(AttributeTargets.Class)]
public class DesignerAttribute : Attribute
{
	public DesignerAttribute(string atr) { }
}

[AttributeUsage(AttributeTargets.Class)]
public class ToolboxItemAttribute : Attribute
{
	public ToolboxItemAttribute(string atr) { }

	/// <summary>
	/// This overload takes a bool, and like the string overload it stores nothing.
	/// </summary>
	public ToolboxItemAttribute(bool defaultType) { }
}

[AttributeUsage(AttributeTargets.Property)]
public class BrowsableAttribute : Attribute
{
	public BrowsableAttribute(bool atr) { }
}

[AttributeUsage(AttributeTargets.Property)]
public class DesignOnlyAttribute : Attribute
{
	public DesignOnlyAttribute(bool atr) { }
}

[AttributeUsage(AttributeTargets.Class)]
public class DefaultPropertyAttribute : Attribute
{
	public DefaultPropertyAttribute(string atr) { }
}

[AttributeUsage(AttributeTargets.Property)]
public class PasswordPropertyTextAttribute : Attribute
{
	public PasswordPropertyTextAttribute(bool atr) { }
}

[AttributeUsage(AttributeTargets.Class)]
public class TypeConverterAttribute : Attribute
{
	public TypeConverterAttribute(Type atr) { }
}
