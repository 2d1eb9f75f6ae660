/*
 * Lets Json.NET encrypt marked string properties on write and decrypt them on read. Set as a
 * serializer's contract resolver, it keeps the default contract but replaces the value provider of
 * each string property carrying JsonEncryptAttribute. Serializing then emits
 * CryptoUtils.EncryptJson output, and deserializing passes the JSON text through DecryptJson
 * before setting the property.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace WelvoNor
{
	public class EncryptedStringPropertyResolver : DefaultContractResolver
	{
		private CryptoUtils crypto;

		public EncryptedStringPropertyResolver()
		{
			crypto = new CryptoUtils();
		}

		protected override IList<JsonProperty> CreateProperties(Type type, MemberSerialization memberSerialization)
		{
			IList<JsonProperty> props = base.CreateProperties(type, memberSerialization);
			foreach (JsonProperty prop in props.Where(p => p.PropertyType == typeof(string)))
			{
				// GetProperty looks up public properties by member name, not by JSON name; a
				// string property it cannot find keeps the default plain-text provider.
				PropertyInfo pi = type.GetProperty(prop.UnderlyingName);
				if (pi != null && pi.GetCustomAttribute(typeof(JsonEncryptAttribute), true) != null)
				{
					prop.ValueProvider = new EncryptedStringValueProvider(pi, crypto);
				}
			}
			return props;
		}

		private class EncryptedStringValueProvider : IValueProvider
		{
			PropertyInfo targetProperty;
			CryptoUtils crypto;

			public EncryptedStringValueProvider(PropertyInfo targetProperty, CryptoUtils crypto)
			{
				this.targetProperty = targetProperty;
				this.crypto = crypto;
			}

			public object GetValue(object target)
			{
				string value = (string)targetProperty.GetValue(target);
				return crypto.EncryptJson(value);
			}

			public void SetValue(object target, object value)
			{
				targetProperty.SetValue(target, crypto.DecryptJson((string)value));
			}
		}
	}
}
