// The namespace of unit AptaTestTypesUnit (the APTA test's queries and results), which ServiceProviderUnit names only
// in its uses clause (the unit is not in the tree): nothing of it is used here, so it stands as an empty namespace.
namespace AptaTestTypesUnit { }
