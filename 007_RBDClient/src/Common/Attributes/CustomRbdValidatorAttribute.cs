/*
 * Base attribute types for property validators, where Validate returns null when the value passes
 * or an error message otherwise.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace RBD.Client.Common.Attributes
{
	public abstract class CustomRbdValidatorAttribute : Attribute
	{}

	[AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
	public abstract class CustomPropertyValidator : CustomRbdValidatorAttribute, ICustomPropertyValidator
	{
		public abstract string Validate(object value);
	}
}
