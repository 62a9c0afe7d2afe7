namespace WrapperCommands
{
   /// <summary>
   /// Pairs a command's text form with its enum value, for lookup from a string.
   /// </summary>
   public struct TCommandItem
   {
      public string CommandStr;
      public TWrapperCommand CommandVal;
   }
}
