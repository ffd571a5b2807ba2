using System;

/// <summary>
/// Marks code that the coverage measurement leaves out.
/// </summary>
[AttributeUsage(AttributeTargets.All, Inherited = false)]
public class CoverageExAttribute : Attribute
{
}
