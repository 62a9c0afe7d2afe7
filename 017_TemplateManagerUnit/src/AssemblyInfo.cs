using System.Runtime.CompilerServices;

// The template sort callback is internal to the unit; its tests call it directly.
[assembly: InternalsVisibleTo("017_TemplateManagerUnit.Tests")]
