// Replacement of the Delphi-for-.NET runtime: see the README.
namespace Elrevia.Delphi { }
