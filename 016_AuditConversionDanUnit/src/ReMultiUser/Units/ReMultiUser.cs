/*
 * Declares an empty public class with no members.
 */
using Elrevia.Vcl.Units;
using Elrevia.Delphi;

namespace ReMultiUser.Units
{
    public sealed class ReMultiUser
    {

    }
}
