// The namespace of the unit MvStringLanguageRegUnit (not in the tree), which TMvRichEditForm imports without naming a type in it.
namespace MvStringLanguageRegUnit { internal static partial class NamespaceMarker { } }
