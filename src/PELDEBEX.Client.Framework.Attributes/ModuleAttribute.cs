using System;

namespace PELDEBEX.Client.Framework.Attributes
{
	/// <summary>
	/// Only classes can carry this attribute, and the name is fixed when it is constructed.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class ModuleAttribute : Attribute
	{
		public ModuleAttribute(string name)
		{
			this.Name = name;
		}

		public string Name { get; }
	}
}
