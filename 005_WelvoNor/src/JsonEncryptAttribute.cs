/*
 * Marks a string property whose JSON value EncryptedStringPropertyResolver encrypts on write and
 * decrypts on read.
 */
using System;

namespace WelvoNor
{
	[AttributeUsage(AttributeTargets.Property)]
	public class JsonEncryptAttribute : Attribute
	{
		public JsonEncryptAttribute()
		{
		}
	}
}
