/*
 * Turns pointer drags into scroll offsets for a list view and keeps them going with momentum
 * afterwards. OnInitializePotentialDrag records the pointer. OnBeginDrag and OnDrag then set
 * scrollOffset from the distance dragged, until OnEndDrag. LateUpdate estimates speed while
 * dragging; once the pointer is released, UpdateAutoScrolling glides, decays the speed and pulls
 * back past the ends. The list's onStopAutoScroll resets the speed when the list jumps on its own.
 */
using UnityEngine.EventSystems;

namespace UnityEngine.UI {
	[DisallowMultipleComponent]
	[RequireComponent (typeof(ListViewBase))]
	public class ListViewInputHandlerBase<T>: MonoBehaviour, IInitializePotentialDragHandler, IBeginDragHandler, IEndDragHandler, IDragHandler
		where T: ListViewBase {
		public T listView;
		[SerializeField] protected LVMovementType m_MovementType = LVMovementType.Elastic;
		[SerializeField] protected float m_Elasticity = 0.1f;
		[SerializeField] protected float m_Damp = 0.135f;
		protected Vector2 m_StartPosition;
		protected float m_StartTime;
		protected float m_StartOffset;
		protected float m_Speed;
		/// <summary>
		/// Speed, in units per second, below which gliding stops unless the list is overstretched.
		/// </summary>
		protected const float Epsilon = 5f;
		protected bool m_IsScrolling;
		protected float m_PrevScrollOffset;
		/// <summary>
		/// Pointer allowed to drag; -1 when there is none.
		/// </summary>
		protected int currentTouchID = -1;
		protected virtual void Awake () {
			if (null == listView) listView = GetComponent<T> ();
			listView.onStopAutoScroll += OnStopAutoScroll;
		}
		void LateUpdate () {
			if (m_IsScrolling) {
				float deltaTime = Time.unscaledDeltaTime;
				float offset = listView.scrollOffset - m_PrevScrollOffset;
				// Speed in units per unscaled second, blended in at deltaTime times 10, so at
				// 0.016 s per frame each sample weighs 16 percent.
				float speed = offset / deltaTime;
				m_Speed = Mathf.Lerp (m_Speed, speed, deltaTime * 10f);
			} else {
				UpdateAutoScrolling ();
			}
			m_PrevScrollOffset = listView.scrollOffset;
		}
		protected virtual void OnDisable () {
			StopScrolling ();
		}
		protected virtual void OnDestroy () {
			if (null != listView) {
				listView.onStopAutoScroll -= OnStopAutoScroll;
			}
		}

		void OnStopAutoScroll () {
			m_Speed = 0;
			if (listView != null) {
				// Resyncing the previous offset keeps the next frame from reading the jump as
				// movement.
				m_PrevScrollOffset = listView.scrollOffset;
			}
		}

		protected virtual void InitScroll () {
			m_Speed = 0f;
		}
		protected virtual void StartScrolling (Vector2 start) {
			if (m_IsScrolling)
				return;
			m_IsScrolling = true;
			m_StartPosition = start;
			m_StartOffset = listView.scrollOffset;
			m_StartTime = Time.unscaledTime;
		}

		protected virtual void Scroll (Vector2 position) {
			if (m_IsScrolling) {
				Vector2 offset = position - m_StartPosition;
				float prevOffset = listView.scrollOffset;
				// Dragging up moves a vertical list forward, so y is negated; x is used as is.
				float computedOfset = listView.isHorizontal ? offset.x : -offset.y;
				listView.scrollOffset = m_StartOffset + computedOfset;
				if (m_MovementType == LVMovementType.Elastic) {
					// Past an end, the offset is snapped to the bound and then moved back out by
					// the rubber distance, so the content follows the finger less the further it
					// is pulled.
					float overStretching = CalculateOverStreching ();
					if (Mathf.Abs (overStretching) > Mathf.Epsilon) {
						listView.scrollOffset += overStretching;
						float delta = RubberDelta (overStretching, listView.viewSize);
						listView.scrollOffset -= delta;
					}
				} else {
					listView.scrollOffset = Mathf.Clamp (listView.scrollOffset, -Mathf.Abs (listView.contentSize - listView.viewSize), 0);
				}
			}
		}

		protected virtual void StopScrolling () {
			m_IsScrolling = false;
			currentTouchID = -1;
		}

		protected virtual void UpdateAutoScrolling () {
			float overStretching = CalculateOverStreching ();
			if (Mathf.Abs (m_Speed) > Epsilon || overStretching != 0) {
				float deltaTime = Time.unscaledDeltaTime;
				if (m_MovementType == LVMovementType.Elastic && overStretching != 0) {
					// SmoothDamp eases toward the nearest bound over about m_Elasticity seconds,
					// using m_Speed as its velocity.
					listView.scrollOffset = Mathf.SmoothDamp (listView.scrollOffset, listView.scrollOffset + overStretching, ref m_Speed, m_Elasticity, Mathf.Infinity, deltaTime);
				} else {
					// m_Damp is the share of speed left after one second; with 0.135 a speed of
					// 1000 falls to 135 in a second, and below 1 it stops.
					m_Speed *= Mathf.Pow (m_Damp, deltaTime);
					if (Mathf.Abs (m_Speed) < 1) m_Speed = 0;
					listView.scrollOffset += m_Speed * deltaTime;
				}
				if (m_MovementType == LVMovementType.Clamped) {
					listView.scrollOffset = Mathf.Clamp (listView.scrollOffset, -Mathf.Abs (listView.contentSize - listView.viewSize), 0);
				}
			}
		}

		protected float RubberDelta (float overStretching, float viewSize) {
			// Grows with the overstretch but stays below viewSize; pulling 100 past the end in a
			// 400 view shows about 48.
			return (1 - (1 / ((Mathf.Abs (overStretching) * 0.55f / viewSize) + 1))) * viewSize * Mathf.Sign (overStretching);
		}

		/// <summary>
		/// Returns how far scrollOffset must move to reach the nearest bound. That is -scrollOffset
		/// when before the start or when the content is shorter than the view, else the gap left at
		/// the end. Content 1000, view 400 and offset -700 leave 300 in view, giving 100.
		/// </summary>
		protected virtual float CalculateOverStreching () {
			float overStretching = 0;
			if (listView.scrollOffset > 0 || listView.contentSize < listView.viewSize) {
				overStretching = -listView.scrollOffset;
			} else {
				float maxSet = listView.contentSize - Mathf.Abs (listView.scrollOffset);
				if (maxSet < listView.viewSize) {
					overStretching = listView.viewSize - maxSet;
				}
			}
			return overStretching;
		}

		public void OnInitializePotentialDrag (PointerEventData eventData) {
			currentTouchID = eventData.pointerId;
			// A new touch zeros the speed, halting any glide.
			InitScroll ();
		}

		public void OnBeginDrag (PointerEventData eventData) {
			if (eventData.button != PointerEventData.InputButton.Left)
				return;
			if (currentTouchID != eventData.pointerId) return;
			Vector2 position = Vector2.zero;
			RectTransformUtility.ScreenPointToLocalPointInRectangle (listView.rectTransform, eventData.position, eventData.pressEventCamera, out position);
			StartScrolling (position);
		}

		public void OnEndDrag (PointerEventData eventData) {

			if (eventData.button != PointerEventData.InputButton.Left)
				return;
			if (currentTouchID != eventData.pointerId) return;
			StopScrolling ();
		}

		public void OnDrag (PointerEventData eventData) {

			if (eventData.button != PointerEventData.InputButton.Left)
				return;
			if (currentTouchID != eventData.pointerId) return;
			Vector2 position = Vector2.zero;
			// Positions that cannot be mapped onto the list's plane are ignored.
			if (!RectTransformUtility.ScreenPointToLocalPointInRectangle (listView.rectTransform, eventData.position, eventData.pressEventCamera, out position)) {
				return;
			}
			Scroll (position);
		}

	}
}
