/*
 * Reads a custom version attribute and the product attribute from assemblies and turns them into
 * display strings or a numeric version. An assembly without the attribute is treated as version
 * -1.
 */
using System;
using System.Reflection;

namespace RBD.Client.Components.Version
{
	public class AssemblyRBDVersionAttribute : Attribute
	{
		public double Version { get; private set; }

		public int? MinorVersion { get; private set; }

		public AssemblyRBDVersionAttribute(double version)
		{
			this.Version = version;
		}

		public AssemblyRBDVersionAttribute(double version, int minor)
		{
			this.Version = version;
			this.MinorVersion = minor;
		}

		public override string ToString()
		{
			// The "0.00" format follows the current culture's decimal separator, so both ',' and
			// '.' become spaces; 3.5 gives "3 50".
			return Version.ToString("0.00").Replace(",", " ").Replace(".", " ");
		}

		public string ToFullString()
		{
			var str = MinorVersion.HasValue ? String.Format("{0} {1}", ToString(), MinorVersion) : ToString();
			// Spaces turn back into dots, so 3.5 with minor 2 gives "3 50 2" and then "3.50.2",
			// and without a minor it gives "3.50".
			return str.Replace(" ", ".");
		}
	}

	public static class VersionHelper
	{
		private static AssemblyRBDVersionAttribute GetAssemblyRBDVersionAttribute(System.Reflection.Assembly assembly)
		{
			// Inherited attributes are included, and only the first match is used.
			var customAttributes = assembly.GetCustomAttributes(typeof(AssemblyRBDVersionAttribute), true);
			if (customAttributes.Length == 0)
			{
				// This fallback makes a missing attribute format as "-1.00" instead of throwing.
				return new AssemblyRBDVersionAttribute(-1);
			}
			return customAttributes[0] as AssemblyRBDVersionAttribute;
		}

		public static string GetApplicationName()
		{
			Assembly executingAssembly = Assembly.GetExecutingAssembly();
			var productAttributes = executingAssembly.GetCustomAttributes(typeof(AssemblyProductAttribute), true);
			var settingsProductName = String.Empty;
			if (productAttributes.Length > 0 && productAttributes[0] is AssemblyProductAttribute)
			{
				// If there is no product attribute, the name stays empty and the result starts
				// with a space.
				settingsProductName = (productAttributes[0] as AssemblyProductAttribute).Product;
			}

			var appVersion = ApplicationVersion();
			return String.Format("{0} {1}", settingsProductName, appVersion);
		}

		/// <summary>
		/// Uses the assembly of the object's runtime type and the short form without the minor
		/// part, unlike the parameterless overload.
		/// </summary>
		public static string ApplicationVersion(this object obj)
		{
			var assembly = obj.GetType().Assembly;
			return GetAssemblyRBDVersionAttribute(assembly).ToString();
		}

		public static string ApplicationVersion()
		{
			Assembly executingAssembly = Assembly.GetExecutingAssembly();
			return GetAssemblyRBDVersionAttribute(executingAssembly).ToFullString();
		}

		public static decimal ApplicationVersionDecimal(this object obj)
		{
			var assembly = obj.GetType().Assembly;
			// Converts the double version to decimal; a missing attribute yields -1.
			return (decimal?)GetAssemblyRBDVersionAttribute(assembly).Version ?? 0;
		}

		public static decimal ApplicationVersionDecimal()
		{
			Assembly executingAssembly = Assembly.GetExecutingAssembly();
			return (decimal?)GetAssemblyRBDVersionAttribute(executingAssembly).Version??0;
		}
	}
}
