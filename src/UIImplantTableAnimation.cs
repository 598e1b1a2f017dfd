/*
 * Slides a newly added table cell down into place. StartAnimation puts the cell 500 units above
 * its end position, and UpdateAnimation eases it down over 0.4 seconds, returning true when done.
 * EndAnimation snaps it to the end.
 */
using UnityEngine;

public class UIImplantTableAnimation : MonoBehaviour, BlTableAnimation
{
	private BlTableCell m_animationCell;

	private float m_animationTimer;

	private float m_animationTime = 0.4f;

	private Vector2 m_startPosition;

	private Vector2 m_endPosition;

	private Vector2 m_moveDistance;

	public Vector2 EndPosition
	{
		set
		{
			m_endPosition = value;
		}
	}

	public bool UpdateAnimation()
	{
		bool result = false;
		m_animationTimer += Time.deltaTime;
		if (m_animationTimer < m_animationTime)
		{
			float progress = m_animationTimer / m_animationTime;
			m_moveDistance = m_endPosition - m_startPosition;
			// The easing follows a sine curve: at 0.2 of 0.4 seconds, progress is 0.5 and sin(π/4)
			// ≈ 0.707, so the cell has covered about 71% of the 500 units.
			m_animationCell.RectTransform.localPosition = m_startPosition + m_moveDistance * Mathf.Sin((float)System.Math.PI / 2f * progress);
		}
		else
		{
			result = true;
		}
		return result;
	}

	public void StartAnimation(BlTableCell cell, Vector2 endPosition)
	{
		m_animationCell = cell;
		m_endPosition = endPosition;
		m_startPosition = m_endPosition;
		m_startPosition.y += 500f;
		m_animationTimer = 0f;
	}

	public void EndAnimation()
	{
		m_animationCell.RectTransform.localPosition = m_endPosition;
		m_animationTimer = m_animationTime;
	}
}
