/*
 * Builds hash codes that treat null consistently and combine several values in order. Each
 * combination starts from cHashSeed and, for each value, multiplies the running hash by
 * cHashMultiplier and adds that value's hash, with null contributing cNullHashCode. The
 * fixed-arity overloads unroll the same loop, so ComposeHashCodes(a, b) equals
 * ComposeHashCodes(new object[] { a, b }).
 */
using System;
using System.Collections.Generic;

namespace ALRITRA.Frameworks.Core
{
  public static class HashingHelper
  {
    const int cHashSeed = 1146061067;

    /// <summary>
    /// A "good" prime number to use as a multiplier in composing hash codes.
    /// </summary>
    const int cHashMultiplier = 954814337;

    /// <summary>
    /// Returned by GetHashCode if the item is null.  You may need this if you're dealing with hashing collections manually, outside
    /// of these hashing helper methods.
    /// </summary>
    const int cNullHashCode = 632365093;

    public static int NullHashCode
    {
      get
      {
        return cNullHashCode;
      }
    }

    /// <summary>
    /// Matches the null contribution used by every ComposeHashCodes overload, so callers hashing by
    /// hand stay consistent with them.
    /// </summary>
    public static int GetHashCode(object item)
    {
      return item == null ? cNullHashCode : item.GetHashCode();
    }

    /// <summary>
    /// An empty sequence returns cHashSeed itself; order matters, so [x, y] and [y, x] generally
    /// hash differently, and a null element still advances the hash, so [null] differs from [].
    /// </summary>
    public static int ComposeHashCodes<T>(IEnumerable<T> items)
    {
      if (items == null)
      {
        throw new ArgumentNullException("items");
      }

      int hash = cHashSeed;

      foreach (var item in items)
      {
        // Boxing to object lets null be tested for any T, including a Nullable<T> with no value.
        object objItem = item;
        // Products beyond int range wrap in the default unchecked context rather than throwing;
        // for two items the result is (cHashSeed * cHashMultiplier + h(x)) * cHashMultiplier +
        // h(y).
        hash = hash * cHashMultiplier + (objItem == null ? cNullHashCode : objItem.GetHashCode());
      }

      return hash;
    }

    /// <summary>
    /// Fixed-arity overloads avoid allocating a sequence and give the same result as the loop above
    /// for the same values.
    /// </summary>
    public static int ComposeHashCodes(object a, object b)
    {
      int hash = cHashSeed;
      hash = hash * cHashMultiplier + (a == null ? cNullHashCode : a.GetHashCode());
      hash = hash * cHashMultiplier + (b == null ? cNullHashCode : b.GetHashCode());

      return hash;
    }

    public static int ComposeHashCodes(object a, object b, object c)
    {
      int hash = cHashSeed;
      hash = hash * cHashMultiplier + (a == null ? cNullHashCode : a.GetHashCode());
      hash = hash * cHashMultiplier + (b == null ? cNullHashCode : b.GetHashCode());
      hash = hash * cHashMultiplier + (c == null ? cNullHashCode : c.GetHashCode());

      return hash;
    }

    public static int ComposeHashCodes(object a, object b, object c, object d)
    {
      int hash = cHashSeed;
      hash = hash * cHashMultiplier + (a == null ? cNullHashCode : a.GetHashCode());
      hash = hash * cHashMultiplier + (b == null ? cNullHashCode : b.GetHashCode());
      hash = hash * cHashMultiplier + (c == null ? cNullHashCode : c.GetHashCode());
      hash = hash * cHashMultiplier + (d == null ? cNullHashCode : d.GetHashCode());

      return hash;
    }

    public static int ComposeHashCodes(object a, object b, object c, object d, object e)
    {
      int hash = cHashSeed;
      hash = hash * cHashMultiplier + (a == null ? cNullHashCode : a.GetHashCode());
      hash = hash * cHashMultiplier + (b == null ? cNullHashCode : b.GetHashCode());
      hash = hash * cHashMultiplier + (c == null ? cNullHashCode : c.GetHashCode());
      hash = hash * cHashMultiplier + (d == null ? cNullHashCode : d.GetHashCode());
      hash = hash * cHashMultiplier + (e == null ? cNullHashCode : e.GetHashCode());

      return hash;
    }

    public static int ComposeHashCodes(object a, object b, object c, object d, object e, object f)
    {
      int hash = cHashSeed;
      hash = hash * cHashMultiplier + (a == null ? cNullHashCode : a.GetHashCode());
      hash = hash * cHashMultiplier + (b == null ? cNullHashCode : b.GetHashCode());
      hash = hash * cHashMultiplier + (c == null ? cNullHashCode : c.GetHashCode());
      hash = hash * cHashMultiplier + (d == null ? cNullHashCode : d.GetHashCode());
      hash = hash * cHashMultiplier + (e == null ? cNullHashCode : e.GetHashCode());
      hash = hash * cHashMultiplier + (f == null ? cNullHashCode : f.GetHashCode());

      return hash;
    }
  }
}
