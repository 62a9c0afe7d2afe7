/*
 * Defines the commands a wrapper understands, plus a record that pairs a command's text with its
 * enum value.
 */
namespace WrapperCommands
{
   public enum TWrapperCommand
   {
      /// <summary>
      /// Members take ordinals from 0 in declaration order, so NONE is 0, and inserting or
      /// reordering members shifts the numbers of all later ones.
      /// </summary>
      NONE,
      SCAN,
      EXIT,
      CANCEL,
      SHOW_TOOLBAR,
      SHOW_CAPTION,
      POINTER_SCAN,
      INIT_EXPECTED,
      SET_PIXEL_MIL,
      FIT_TO_WINDOW,
      SYM_CODE128,
      SYM_INTERLEAVED_2OF5,
      SYM_CODE39,
      SYM_PDF417,
      SYM_QR,
      SYM_DATAMATRIX,
      SYM_APPLICATION_IDENTIFIER,
      SYM_STANDARD_2OF5,
      SYM_UPCA,
      SYM_UPCE,
      SYM_EAN8,
      SYM_EAN13,
      SYM_POSTNET,
      SYM_BPO,
      SYM_CANADIAN_POSTAL,
      SYM_JAPANESE_POSTAL,
      SYM_AUSTRALIAN_POSTAL,
      SYM_PLANET,
      SYM_FLAT_OPTIC,
      SYM_MSI,
      SYM_CODE11,
      SYM_COUPON_CODE,
      SYM_GS1_DATABAR,
      SYM_GS1_DATABAR_LIMITED,
      SYM_GS1_DATABAR_EXPANDED,
      SYM_HANXIN,
      CODABAR,
      MAXICODE,
      MICRO_QR
   }

   /// <summary>
   /// Links a command string to the TWrapperCommand it stands for.
   /// </summary>
   public struct TCommandItem
   {
      public string CommandStr;
      public TWrapperCommand CommandVal;
   }
}
