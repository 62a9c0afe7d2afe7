// The namespace of unit ProposalRowTotalsManagerUnit (the totals of the proposal rows), which the Danish and Norwegian
// key ratio units name only in their uses clauses (the unit is not in the tree): nothing of it is used, so it stands
// as an empty namespace.
namespace ProposalRowTotalsManagerUnit { }
