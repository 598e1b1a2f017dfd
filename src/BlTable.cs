using UnityEngine;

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
