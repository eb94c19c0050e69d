namespace Lantenia.Common.ListKnearest
{
  using System;
  using System.Collections.Generic;
  using System.Linq;

  /// <summary>
  /// Implementation class for K-nearest list.
  /// </summary>
  /// <typeparam name="T">
  /// Generic type parameter.
  /// </typeparam>
  public class ListKnearest<T> where T : class, IComparable
  {
    /// <summary>
    /// Max number of items allowed.
    /// </summary>
    private readonly int maxNbItems;

    /// <summary>
    /// Initializes a new instance of the <see cref="ListKnearest{T}"/> class.
    /// </summary>
    /// <param name="maxNbItems">
    /// The max number of items allowed. 
    /// </param>
    public ListKnearest(int maxNbItems)
    {
      // maxNbItems must be at least 1. With 0, the full-list check indexes Items[-1] and throws.
      this.maxNbItems = maxNbItems;
      this.Items = new List<T>(maxNbItems);
    }

    /// <summary>
    /// Gets the Items.
    /// </summary>
    public IList<T> Items { get; private set; }

    /// <summary>
    /// Gets the ItemRemoved.
    /// </summary>
    public T ItemRemoved { get; private set; }

    /// <summary>
    /// Inserts item at correct position in list if it is among the nearest items
    /// according to IComparable.
    /// </summary>
    /// <param name="candidate">
    /// The candidate. 
    /// </param>
    /// <returns>
    /// True=item inserted, False otherwise. 
    /// </returns>
    public bool InsertItemIfAmongClosest(T candidate)
    {
      // Reset on every call, so the removed item from an earlier insert is never reported again.
      this.ItemRemoved = default(T);
      
      // number of items in list
      int count = this.Items.Count();

      // list is full
      // and candidate is not among the "nearest" ones
      if (count == this.maxNbItems
          &&
          candidate.CompareTo(this.Items[this.maxNbItems - 1]) > 0)
      {
        // Only a candidate strictly greater than the last item is rejected. An equal one is still
        // inserted and pushes the old last item out.
        return false;
      }

      // list is empty
      if (count == 0)
      {
        this.Items.Add(candidate);
        return true;
      }

      // position
      // calculate position where item shall be inserted
      int pos = 0;
      // pos ends as the number of items strictly smaller than the candidate, so the candidate goes
      // in front of equal items. Example: [1,2,5], max 3, candidate 5 gives pos 2, so 5 goes in at
      // index 2 and the old 5 is removed.
      for (int i = 0; i < count; i++)
      {
        T item = this.Items[i];
        if (candidate.CompareTo(item) > 0)
        {
          pos ++;
          continue;
        } 
        
        if (candidate.CompareTo(item) <= 0)
        {
          break;
        }

      }

      // A null candidate throws in CompareTo before this insert.
      this.Items.Insert(pos, candidate);
      // The list can only be over the limit by one item, so a single removal restores the limit.
      if (this.Items.Count > this.maxNbItems)
      {
        this.ItemRemoved = this.Items[this.maxNbItems];
        this.Items.RemoveAt(this.maxNbItems);
      }

      return true;
    }
  }
}
