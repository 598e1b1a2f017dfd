/*
 * Supplies a BlTable with implant rows: one row per entry in openImplant, a fixed 604 by 455 mask
 * and a 5 unit vertical gap. CellDataAtIndex reuses a cell's existing data transform or
 * instantiates the prefab. It then binds the row to an implant and to that implant's icon, looked
 * up by implant ID in the UIImageList.
 */
using UnityEngine;

public class UIImplantTableUser : MonoBehaviour, BlITableUser
{
	private UIImplantLayer m_implantLayer;

	private UIImageList m_implantImageList;

	public GameObject m_implantCellPrefab;

	[SerializeField]
	private BlTable m_table;

	public UIImplantLayer Layer
	{
		get
		{
			return m_implantLayer;
		}
	}

	private void Awake()
	{
		m_implantLayer = GetComponentInParent<UIImplantLayer>();
		m_implantImageList = GetComponent<UIImageList>();
		m_table = GetComponent<BlTable>();
	}

	public Vector3 MaskLayerPosition(BlTable table)
	{
		return Vector3.zero;
	}

	public Vector2 MaskLayerSize(BlTable table)
	{
		return new Vector2(604f, 455f);
	}

	public Vector2 DistanceOfBetweenCell()
	{
		return new Vector2(0f, 5f);
	}

	public int NumberOfCellDataInTable(BlTable table)
	{
		return BlSingleton<GameSaveDataManager>.Instance.gnb_implant.openImplant.Count;
	}

	public void UpdateTableList()
	{
		m_table.UpdateCellList();
	}

	public void PreUpdateCellList()
	{
	}

	public RectTransform CellDataAtIndex(BlTable table, BlTableCell cell, int index)
	{
		RectTransform rectTransform = null;
		if (cell.DataTransform == null)
		{
			rectTransform = Object.Instantiate(m_implantCellPrefab).GetComponent<RectTransform>();
			rectTransform.localScale = Vector3.one;
		}
		else
		{
			rectTransform = cell.DataTransform;
		}
		// Rows run newest first: with openCount 3, row 0 gets openIndex 2, the last entry appended
		// to openImplant.
		int openIndex = BlSingleton<GameSaveDataManager>.Instance.gnb_implant.openCount - index - 1;
		int implantID = BlSingleton<GameSaveDataManager>.Instance.gnb_implant.openImplant[openIndex];
		UIImplantCellData cellData = rectTransform.GetComponent<UIImplantCellData>();
		// This lets level-ups in the row refresh the layer's currency through Layer.
		cellData.TableUser = this;
		cellData.SetImplantID((GNBDataTableImplant.Category)implantID, openIndex, m_implantImageList.Images[implantID], m_implantLayer.popupImplantInfo);
		return rectTransform;
	}
}
