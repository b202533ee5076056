/*
 * Turns touch input on Android and iPhone, or the left mouse button elsewhere, into up to five
 * MyTouch records in the static touches array, rebuilt each Update. Process runs fixed steps in
 * order: count, finger id, position, velocity, phase, click, delta, direction, last direction,
 * last position, then a copy of slot 0 into myTouch. Each step reads what earlier steps of this
 * frame or the previous frame left, so reordering them changes results. Other scripts read the
 * static fields.
 */
using UnityEngine;

public class TouchManager : MonoBehaviour
{
	//***********
	//**要素
	public static MyTouch myTouch;


	//最大５個のMyTouch格納
	public static MyTouch[] touches;
	
	public enum MyTouchPhase
	{
		NONE,
		BEGAN,
		ENDED,
		MOVED,
		CANCELED,
		STATIONARY
	}
	
	public enum SwipeDirection
	{
		NONE,
		UP,
		DOWN,
		LEFT,
		RIGHT
	}

	public struct MyTouch
	{
		public Vector3 touchPosition;//タッチの位置
		public Vector3 deltaTouchPosition;//タッチの動き
		public float lastScreenVelocity;//１秒毎の画面上の　タッチの動く距離
		public float screenVelocity;//最終的な　同上


		public SwipeDirection lastSwipeDirection;//前の方向
		public SwipeDirection currentSwipeDirection;//今の方向


		public MyTouchPhase touchPhase;//タッチの状態
		public bool clicked;//クリックされたか
		public Vector3 clickedPosition;//クリックされた場所
		public int fingerID;//指につけられたID

		public Vector3 startTouchPosition;//タッチされた時の場所
		public Vector3 endTouchPosition;//離れた瞬間の場所

		public Vector3 lastTouchPosition;//その１フレーム前
	}

	//タッチの数
	public static int touchCount;



	/// <summary>
	/// Start overwrites this with 30, so a release within 30 pixels of the press point counts as a
	/// click.
	/// </summary>
	private float clickZone = 20f;//上下左右　×以上の範囲は移動とする
	private int maxTouch = 5;//最大タッチ数

	private void Start ()
	{
		clickZone = 30;//上下左右　×以上の範囲は移動とする
		touches = new MyTouch[maxTouch];
	}
	
	
	
	void Update ()
	{
		Process();
	}

	//大元の計算処理　メソッドを配置
	void Process()
	{
		DefineTouchCount();//タッチの数
		DefineFingerID();//指ID

		DefineTouchPosition();//タッチの場所
		DefineSwipeVelocity();//移動速度

		DefineTouchPhase();//タッチの状態
		DefineClicked();//クリック
		DefineDeltaPosition();//move距離
		DefineSwipeDirection();//移動方向
		DefineLastSwipeDirection();//１個前の移動方向
		DefineLastPostion();//１個前のタッチの場所
		DefineMyTouch();//シングルタッチ、マルチの代表
	}


	//タッチの数
	void DefineTouchCount()
	{
		//スマホなら
	    if ((Application.platform == RuntimePlatform.Android) || (Application.platform == RuntimePlatform.IPhonePlayer))
		{
			// Capped at maxTouch so loops over touches stay inside the array; extra fingers are
			// ignored.
			touchCount = Mathf.Min(Input.touchCount, maxTouch);
		}
		//PCなら
		else if (Input.GetMouseButton(0) || Input.GetMouseButtonUp(0))
		{
			// The release frame still counts as one touch, so the ENDED phase and click test run
			// for the mouse.
			touchCount = 1;
		}
		else
		{
			touchCount = 0;
		}
	}


	void DefineTouchPosition()
	{
		if (touchCount > 0)
		{
			if ((Application.platform == RuntimePlatform.Android) || (Application.platform == RuntimePlatform.IPhonePlayer))
			{
				for (int i = 0; i < touchCount; i++)
				{
					//配列の前から
					touches[i].touchPosition = Input.touches[i].position;
				}
			}
			else
			{
				// Mouse input always uses slot 0.
				touches[0].touchPosition = Input.mousePosition;
			}
		}
	}

	void DefineTouchPhase()
	{
		//スマホなら
		if ((Application.platform == RuntimePlatform.Android) || (Application.platform == RuntimePlatform.IPhonePlayer))
		{
			//リストARY初期化
			for (int i = 0; i < maxTouch; i++)
			{
				// Slots beyond touchCount stay NONE, so phases of lifted fingers don't linger.
				touches[i].touchPhase = MyTouchPhase.NONE;
			}

			//実際のタッチ数
			for (int i = 0; i < touchCount; i++)
			{
				// On Began, last and start positions take this frame's position, so the first
				// delta is zero and a new press starts with no direction or velocity.
				switch (Input.touches[i].phase)
				{

					//タッチされた
				case TouchPhase.Began:
					//前のタッチ場所を保存
					touches[i].lastTouchPosition = touches[i].touchPosition;

					//移動距離初期化
					touches[i].deltaTouchPosition = Vector3.zero;

					//移動方向初期化
					touches[i].lastSwipeDirection = SwipeDirection.NONE;

					//タッチされた時の場所
					touches[i].startTouchPosition = touches[i].touchPosition;

					//１秒毎の移動距離
					touches[i].lastScreenVelocity = 0;

					//状態を保存
					touches[i].touchPhase = MyTouchPhase.BEGAN;
					break;

					//キャンセル
				case TouchPhase.Canceled:
					touches[i].endTouchPosition = Input.touches[i].position;
					touches[i].touchPhase = MyTouchPhase.CANCELED;
					break;

					//終了
				case TouchPhase.Ended:
					//タッチ離した時の場所
					touches[i].endTouchPosition = Input.touches[i].position;

					//状態を保存
					touches[i].touchPhase = MyTouchPhase.ENDED;
					break;
					
				case TouchPhase.Moved:
					touches[i].touchPhase = MyTouchPhase.MOVED;
					break;
					
				case TouchPhase.Stationary:
					touches[i].touchPhase = MyTouchPhase.STATIONARY;
					break;
					
				default:
					touches[i].touchPhase = MyTouchPhase.NONE;
					break;
				}
			}
		}
		//スマホじゃなかったら
		else
		{
			if (Input.GetMouseButtonDown(0))
			{
				touches[0].lastTouchPosition = touches[0].touchPosition;
				touches[0].deltaTouchPosition = Vector3.zero;
				touches[0].lastSwipeDirection = SwipeDirection.NONE;
				touches[0].startTouchPosition = touches[0].touchPosition;
				touches[0].lastScreenVelocity = 0;
				touches[0].touchPhase = MyTouchPhase.BEGAN;
			}
			else if (Input.GetMouseButton(0))
			{
				//動くなら
				if (touches[0].deltaTouchPosition != Vector3.zero)
				{
					touches[0].touchPhase = MyTouchPhase.MOVED;
				}
				//動かないなら
				else
				{
					touches[0].touchPhase = MyTouchPhase.STATIONARY;
				}
			}
			//終了
			else if (Input.GetMouseButtonUp(0))
			{
				//離した時のタッチ場所
				touches[0].endTouchPosition = Input.mousePosition;


				//状態を保存
				touches[0].touchPhase = MyTouchPhase.ENDED;
			}
			else
			{
				touches[0].touchPhase = MyTouchPhase.NONE;
			}
		}
	}



	void DefineSwipeVelocity()
	{
		if (touchCount > 0)
		{
			for (int i = 0; i < touchCount; i++)
			{
				//１秒当たりの移動距離
				float magnitudeNew = touches[i].deltaTouchPosition.magnitude / Time.deltaTime;
				// Halves the old value and adds half the new one; e.g. 0 then 100 px/s gives 50,
				// and 100 again gives 75.
				touches[i].lastScreenVelocity = (touches[i].lastScreenVelocity * 0.5f) + (magnitudeNew * 0.5f);
				touches[i].screenVelocity = touches[i].lastScreenVelocity;
			}
		}
	}
	
	/// <summary>
	/// Delta is current minus last position, skipped for ended, cancelled or idle touches so their
	/// last delta stays.
	/// </summary>
	void DefineDeltaPosition()
	{
		//タッチの数
		for (int i = 0; i < touchCount; i++)
		{
			//条件
			if ((touches[i].touchPhase != MyTouchPhase.ENDED) &&
			    (touches[i].touchPhase != MyTouchPhase.CANCELED) &&
			    (touches[i].touchPhase != MyTouchPhase.NONE)
			   )
			{
				//移動距離計算
				touches[i].deltaTouchPosition = touches[i].touchPosition - touches[i].lastTouchPosition;
			}
		}
	}

	/// <summary>
	/// Runs after delta and direction so the next frame's delta measures movement since this frame.
	/// </summary>
	void DefineLastPostion()
	{
		//タッチの数
		for (int i = 0; i < touchCount; i++)
		{
			touches[i].lastTouchPosition = touches[i].touchPosition;
		}
	}
	
	void DefineSwipeDirection()
	{
		//タッチの数
		for (int i = 0; i < touchCount; i++)
		{
			//X軸の移動距離
			float x = touches[i].deltaTouchPosition.x;

			//Y軸の移動距離
			float y = touches[i].deltaTouchPosition.y;
			

			// The dominant axis wins; e.g. delta (3,-5) gives DOWN, while equal magnitudes or zero
			// movement give NONE.
			if (x > 0 && x > Mathf.Abs(y))
			{
				touches[i].currentSwipeDirection = SwipeDirection.RIGHT;
			}
			else if (x < 0 && Mathf.Abs(x) > Mathf.Abs(y))
			{
				touches[i].currentSwipeDirection = SwipeDirection.LEFT;
			}
			else if (y > 0 && y > Mathf.Abs(x))
			{
				touches[i].currentSwipeDirection = SwipeDirection.UP;
			}
			else if (y < 0 && Mathf.Abs(y) > Mathf.Abs(x))
			{
				touches[i].currentSwipeDirection = SwipeDirection.DOWN;
			}
			else
			{
				touches[i].currentSwipeDirection = SwipeDirection.NONE;
			}
		}



		//残りのタッチ初期化
		for (int i = touchCount; i < maxTouch; i++)
		{
			// Slots without a touch this frame are cleared so no old direction remains.
			touches[i].currentSwipeDirection = SwipeDirection.NONE;
		}
	}

	void DefineLastSwipeDirection()
	{
		//タッチの数
		for (int i = 0; i < touchCount; i++)
		{
			//今回の移動方向 がNONE でなければ
			if (touches[i].currentSwipeDirection != SwipeDirection.NONE)
			{
				// Keeps the last non-NONE direction, so a pause mid-swipe doesn't clear it; BEGAN
				// resets it.
				touches[i].lastSwipeDirection = touches[i].currentSwipeDirection;
			}
		}
	}

	/// <summary>
	/// A touch counts as clicked only in its ENDED or CANCELED frame when start and end lie within
	/// clickZone; e.g. press at (100,100) and release at (110,120) is about 22 px, a click.
	/// </summary>
	void DefineClicked()
	{
		//タッチの数
		for (int i = 0; i < touchCount; i++)
		{
			//条件
			//タッチを外した時
			if ((touches[i].touchPhase == MyTouchPhase.ENDED) ||
			    (touches[i].touchPhase == MyTouchPhase.CANCELED)
			   )
			{
				//条件

				if (Vector3.Distance (touches[i].startTouchPosition, touches[i].endTouchPosition) < clickZone)
				{
					//クリックされた場所
					touches[i].clickedPosition = touches[i].endTouchPosition;

					//クリックされたtrue
					touches[i].clicked = true;
				}
				//そうでない場合
				else
				{
					touches[i].clickedPosition = Vector3.zero;
					touches[i].clicked = false;
				}
			}
			//そうでない場合
			else
			{
				// Resets the flag on frames without a release.
				touches[i].clickedPosition = Vector3.zero;
				touches[i].clicked = false;
			}
		}
	}

	void DefineFingerID()
	{
		//スマホなら
	    if ((Application.platform == RuntimePlatform.Android) || (Application.platform == RuntimePlatform.IPhonePlayer))
		{
			for (int i = 0; i < touchCount; i++)
			{
				touches[i].fingerID = Input.touches[i].fingerId;
			}
		}
		else
		{
			//マウスクリックなら
			if (touchCount > 0)
			{
				// The mouse has no finger id, so 1 marks a pressed button and 0 none.
				touches[0].fingerID = 1;
			}
			//クリックしてなかったら
			else
			{
				touches[0].fingerID = 0;
			}

		}
	}

	void DefineMyTouch()
	{
		myTouch = touches[0];
	}


}
