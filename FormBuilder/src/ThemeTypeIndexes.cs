/*
 * Assigns consecutive indexes 0 to 2 to the three theme type choices.
 */
namespace FormBuilder
{
   internal static class ThemeTypeIndexes
   {
      public const int ALL = 0;
      public const int RESPONSIVE = 1;
      public const int STANDARD = 2;
   }
   
}
