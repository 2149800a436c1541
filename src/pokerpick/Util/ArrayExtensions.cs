/*
 * Adds an extension method that writes one value into every slot of an array in place.
 */
namespace branonor.pokerpick.Util
{
    public static class ArrayExtensions
    {
        public static void Fill<T>(this T[] originalArray, T with)
        {
            for (int i = 0; i < originalArray.Length; i++)
                originalArray[i] = with;
        }
    }
}
