using System;
using System.ComponentModel;

//
// [Used for providing documentation at design-time only.]
//
// This is also defined in .NET.
//
//

#if NETSTANDARD
using System;
using System.ComponentModel;

namespace ComponentModel{
	[AttributeUsage(AttributeTargets.All)]
	public class DescriptionAttribute : Attribute {
		public virtual String Description {
			get { return DescriptionValue; }
		}

    	protected String DescriptionValue {
			get {
				return descriptionValue;
			}
			set {
				descriptionValue = value;
			}
		}		  

    	public DescriptionAttribute() : this(String.Empty) {}

		public DescriptionAttribute(String description) {
			descriptionValue = description;
		}

		public override bool Equals(Object obj) {
			if(obj == this) {
				return true;
			}
   
    		DescriptionAttribute other = obj as DescriptionAttribute;
			return (other != null) && other.Description == Description;      
		}		

		public override int GetHashCode() {
			return Description.GetHashCode();
		}
		
		public static readonly DescriptionAttribute Default = new DescriptionAttribute();
		private string descriptionValue;
	}
	
	[AttributeUsage(AttributeTargets.Class)]
	public class DesignerAttribute: Attribute {
				
		public DesignerAttribute(string atr) {}
	}
	
	[AttributeUsage(AttributeTargets.Class)]
	public class ToolboxItemAttribute: Attribute {
		
		public ToolboxItemAttribute(string atr) {}

		public ToolboxItemAttribute(System.Boolean defaultType) {}
	}
	
	[AttributeUsage(AttributeTargets.Property)]
	public class BrowsableAttribute : Attribute {
				
		public BrowsableAttribute(bool atr) {}
	}
	
	[AttributeUsage(AttributeTargets.Property)]
	public class DesignOnlyAttribute : Attribute {
				
		public DesignOnlyAttribute(bool atr) {}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class DefaultPropertyAttribute: Attribute {
				
		public DefaultPropertyAttribute(string atr) {}
	}
	
	[AttributeUsage(AttributeTargets.Property)]
	public class PasswordPropertyTextAttribute : Attribute {
		public PasswordPropertyTextAttribute(bool atr) {}
	}
	
	[AttributeUsage(AttributeTargets.Class)]
	public class TypeConverterAttribute : Attribute {
		public TypeConverterAttribute(Type atr) {}
	}
}
#endif
