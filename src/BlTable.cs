using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Every method but two takes the calling table, so one user can serve several tables.
/// </summary>
public interface BlITableUser
{
    // 뷰 레이어 마스킹 영역의 포지션 지정
    Vector3 MaskLayerPosition(BlTable table);

    // 뷰 레이어 마스킹 영역의 사이즈 지정
    Vector2 MaskLayerSize(BlTable table);

    // cell과 cell 사이의 거리 지정
    Vector2 DistanceOfBetweenCell();

    // cell 개수 지정
    int NumberOfCellDataInTable(BlTable table);

    // cell 생성 후 데이터 지정
    RectTransform CellDataAtIndex(BlTable table, BlTableCell cell, int index);

    //셀 정보 갱신
    void PreUpdateCellList();
}

// 테이블애니메이션
internal interface BlTableAnimation
{
    /// <summary>
    /// Write-only; StartAnimation also receives the end position.
    /// </summary>
    Vector2 EndPosition { set; }

    bool UpdateAnimation();
    void StartAnimation(BlTableCell cell, Vector2 endPosition);
    void EndAnimation();
}


public class BlTable : MonoBehaviour {
    private BlITableUser m_tableUser;
    private BlTableAnimation m_animation;
    private List<BlTableCell> m_cellList = new List<BlTableCell>();
    private int m_cellCount = -1;
    private int m_forceRow = -1;
    private float m_offset;
    private bool m_isAnimation;

    public bool IsAnimation { get { return m_isAnimation; } }

    private BlITableUser TableUser {
        get {
            if (m_tableUser == null) {
                m_tableUser = GetComponentInParent<BlITableUser>();
            }
            return m_tableUser;
        }
    }

    private void Start() {
        if (m_cellCount < 0) {
            BuildCellList();
        }
    }

    private void Update() {
        if (m_isAnimation && m_animation.UpdateAnimation()) {
            m_animation.EndAnimation();
            m_isAnimation = false;
        }
    }

    // Rows are asked for again; when there are more than before, row 0 (the newest) drops in.
    public void UpdateCellList() {
        if (m_isAnimation) {
            m_animation.EndAnimation();
            m_isAnimation = false;
        }
        if (m_animation == null) {
            m_animation = GetComponent<BlTableAnimation>();
        }
        TableUser.PreUpdateCellList();
        int prevCount = m_cellCount;
        BuildCellList();
        if (prevCount >= 0 && m_cellCount > prevCount && m_animation != null) {
            m_animation.StartAnimation(m_cellList[0], m_cellList[0].RectTransform.localPosition);
            m_isAnimation = true;
        }
    }

    public void SaveTableAllInfo(BlMemoryStream memoryStream) {
        memoryStream.Write(m_offset);
    }

    public void LoadTableAllInfo(BlMemoryStream memoryStream) {
        m_offset = memoryStream.ReadFloat();
        if (m_cellCount >= 0) {
            LayoutCellList();
        }
    }

    // Scrolls so that row `offset` is at the top; applied at the first build if the rows are not made yet.
    public void SetForceOffsetPosition(int offset) {
        m_forceRow = offset;
        if (m_cellCount >= 0) {
            LayoutCellList();
        }
    }

    private void BuildCellList() {
        m_cellCount = TableUser.NumberOfCellDataInTable(this);
        for (int i = 0; i < m_cellCount; i++) {
            if (i == m_cellList.Count) {
                m_cellList.Add(new BlTableCell());
            }
            BlTableCell cell = m_cellList[i];
            RectTransform dataTransform = TableUser.CellDataAtIndex(this, cell, i);
            if (dataTransform != cell.DataTransform) {
                cell.DataTransform = dataTransform;
                dataTransform.SetParent(transform, false);
            }
            dataTransform.gameObject.SetActive(true);
        }
        for (int i = m_cellCount; i < m_cellList.Count; i++) {
            m_cellList[i].DataTransform.gameObject.SetActive(false);
        }
        LayoutCellList();
    }

    // Row i sits below the rows before it (their heights plus the gap), moved up by the scroll offset.
    private void LayoutCellList() {
        float gap = TableUser.DistanceOfBetweenCell().y;
        float[] rowTop = new float[m_cellCount + 1];
        for (int i = 0; i < m_cellCount; i++) {
            rowTop[i + 1] = rowTop[i] + m_cellList[i].RectTransform.sizeDelta.y + gap;
        }
        if (m_forceRow >= 0) {
            m_offset = rowTop[Mathf.Min(m_forceRow, m_cellCount)];
            m_forceRow = -1;
        }
        m_offset = Mathf.Clamp(m_offset, 0f, Mathf.Max(0f, rowTop[m_cellCount] - gap - TableUser.MaskLayerSize(this).y));
        Vector3 origin = TableUser.MaskLayerPosition(this);
        for (int i = 0; i < m_cellCount; i++) {
            Vector2 position = new Vector2(origin.x, origin.y - rowTop[i] + m_offset);
            if (m_isAnimation && i == 0) {
                m_animation.EndPosition = position;
            } else {
                m_cellList[i].RectTransform.localPosition = position;
            }
        }
    }
}
