// Stands in for the drag-and-drop UI cells asset (DragAndDropCell, DragAndDropItem): cells hold
// item children (those carrying DragAndDropItem); SwapItemsNew swaps the items of two cells.
using UnityEngine;

public class DragAndDropCell : MonoBehaviour
{
    public enum CellType { Swap, DropOnly, DragOnly, UnlimitedSource }

    public CellType cellType = CellType.Swap;

    /// <summary>The cell's item child, or null.</summary>
    public DragAndDropItem GetItem()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            DragAndDropItem item = transform.GetChild(i).GetComponent<DragAndDropItem>();
            if (item != null) return item;
        }
        return null;
    }

    /// <summary>Each cell's item goes into the other cell as its last child.</summary>
    public void SwapItemsNew(DragAndDropCell firstCell, DragAndDropCell secondCell)
    {
        if (firstCell == null || secondCell == null) return;
        DragAndDropItem firstItem = firstCell.GetItem();
        DragAndDropItem secondItem = secondCell.GetItem();
        if (firstItem != null) firstItem.transform.SetParent(secondCell.transform, false);
        if (secondItem != null) secondItem.transform.SetParent(firstCell.transform, false);
    }
}

public class DragAndDropItem : MonoBehaviour
{
    /// <summary>The cell each of the three combo slots' items came from.</summary>
    public static DragAndDropCell[] previousCell = new DragAndDropCell[3];
}
