/*
 * Shows short-lived UI feedback (labels, prop icons, banners, unlock notices and a coin particle)
 * through static methods that any code can call without holding a reference. Start copies the
 * Inspector-assigned prefabs into static fields and finds the UI and particle cameras by tag, so
 * every Show method depends on Start having run first. ShowLabel and ShowPropsIcon take objects
 * from the "UI" PoolManager pool and ShowParticle from "Pool". The other Show methods instantiate
 * prefabs, parent them under the UI camera and place them at the caller's y with x and z at zero.
 * Clean destroys every active object tagged "Label".
 */
using UnityEngine;
using PathologicalGames;

public class DisplayManager : MonoBehaviour {

	/// <summary>
	/// Prefabs assigned in the Inspector; Start copies each into the static field of the same name
	/// with a leading underscore, and only those static copies are read by the Show methods.
	/// </summary>
	[SerializeField] private GameObject textLabel;
	[SerializeField] private GameObject comboLabel;
	[SerializeField] private GameObject addCoinsLabel;
	[SerializeField] private GameObject addLifeLabel;
	[SerializeField] private GameObject bananaSprite;
	[SerializeField] private GameObject thunderSprite;
	[SerializeField] private GameObject cornerBallSprite;
	[SerializeField] private GameObject threeBallSprite;
	[SerializeField] private GameObject realFakeSprite;
	[SerializeField] private GameObject levelUpSprite;
	[SerializeField] private GameObject readySprite;
	[SerializeField] private GameObject goSprite;
	[SerializeField] private GameObject sloganSprite;
	/// <summary>
	/// Indexed by ShowUnlock's index argument, so its length sets how many distinct unlock banners
	/// can be shown.
	/// </summary>
	[SerializeField] private GameObject[] unlockSprite;
	[SerializeField] private GameObject moneyUnlockSprite;
	[SerializeField] private Transform labelParent;
	[SerializeField] private Transform particleCameraTrans;

	/// <summary>
	/// Static copies shared by every static method; they stay null until Start runs, and if more
	/// than one DisplayManager exists, the one whose Start runs last sets them.
	/// </summary>
	private static GameObject _textLabel;
	private static GameObject _comboLabel;
	private static GameObject _addCoinsLabel;
	private static GameObject _addLifeLabel;
	private static Transform _labelParent;
	private static Transform _particleCameraTrans;

	private static GameObject _bananaSprite;
	private static GameObject _thunderSprite;
	private static GameObject _cornerBallSprite;
	private static GameObject _threeBallSprite;
	
	private static GameObject _realFakeSprite;

	private static GameObject _levelUpSprite;
	private static GameObject _readySprite;
	private static GameObject _goSprite;
	private static GameObject _sloganSprite;

	private static GameObject[] _unlockSprite;
	private static GameObject _moneyUnlockSprite;
	
	void Start()
	{

		// FindGameObjectWithTag returns null when no active object has the tag, so Start throws
		// here unless objects tagged "UICamera" and "ParticleCamera" exist; labels and icons are
		// parented to the first, the coin particle to the second.
		_labelParent = GameObject.FindGameObjectWithTag ("UICamera").transform;
		_particleCameraTrans = GameObject.FindGameObjectWithTag ("ParticleCamera").transform;

		_textLabel = this.textLabel;
		_comboLabel = this.comboLabel;
		_addCoinsLabel = this.addCoinsLabel;
		_addLifeLabel = this.addLifeLabel;

		_bananaSprite = this.bananaSprite;
		_thunderSprite = this.thunderSprite;
		_cornerBallSprite = this.cornerBallSprite;
		_threeBallSprite = this.threeBallSprite;
		_levelUpSprite = this.levelUpSprite;
		_readySprite = this.readySprite;
		_goSprite = this.goSprite;
		_sloganSprite = this.sloganSprite;
		_unlockSprite = this.unlockSprite;
		_realFakeSprite = this.realFakeSprite;
		_moneyUnlockSprite = this.moneyUnlockSprite;
		       
	}

	/// <summary>
	/// Uses Destroy rather than a pool despawn; FindGameObjectsWithTag returns only active objects,
	/// so inactive labels are left in place.
	/// </summary>
	public static void Clean()
	{
		GameObject[] allLabels = GameObject.FindGameObjectsWithTag("Label");
		foreach(GameObject label in allLabels)
		{
			Destroy(label);
		}
	}

	/// <summary>
	/// Spawns a label group from the "UI" pool under the UI camera, resets its scale and position,
	/// then sets the text of its first child UILabel. A LabelType without a pool prefab, such as
	/// Normal, shows nothing.
	/// </summary>
	public static void ShowLabel(LabelType lt, string text, float yPos)
	{
		Transform spawnTrans = null;
		// Each case maps the label type to a prefab name in the "UI" pool; the cases that return
		// spawn nothing, so the code after the switch never sees a null spawnTrans.
		switch(lt)
		{
		case LabelType.Normal:
		{
			return;
		}
		case LabelType.Slogon:
		{
			spawnTrans = PoolManager.Pools["UI"].Spawn("Label_Slogon_GRP", _labelParent);
			break;
		}
		case LabelType.Combo:
		{
			spawnTrans = PoolManager.Pools["UI"].Spawn("Label_Combo_GRP", _labelParent);
			break;
		}
		case LabelType.ReadyGo:
		{
			spawnTrans = PoolManager.Pools["UI"].Spawn("Label_Go_GRP", _labelParent);
			break;
		}
		case LabelType.Float:
		{
			spawnTrans = PoolManager.Pools["UI"].Spawn("Label_Float_GRP", _labelParent);
			break;
		}
		case LabelType.CoinFloat:
		{
			spawnTrans = PoolManager.Pools["UI"].Spawn("Coin_Float_GRP", _labelParent);
			break;
		}
		case LabelType.VS:
		{
			spawnTrans = PoolManager.Pools["UI"].Spawn("Label_VS_GRP", _labelParent);
			break;
		}
		default:
		{
			return;
		}
		}

		// Scale and position are set after every spawn so each use of a pooled group starts the
		// same way; yPos is local to the UI camera, e.g. 230 puts the group 230 units above its
		// origin and 0 at its centre.
		spawnTrans.transform.localScale = Vector3.one;
		spawnTrans.transform.localPosition = new Vector3(0,yPos,0);
		// Only the first UILabel found gets the text; GetComponentInChildren checks the group's
		// own object before its children.
		spawnTrans.GetComponentInChildren<UILabel>().text = text;
	}

	/// <summary>
	/// Only Banana, Thunder, CornerBall, RealFake and ThreeBall have icons; any other style shows
	/// none. Each icon is queued to return to the "UI" pool after lifeTime seconds.
	/// </summary>
	public static void ShowPropsIcon(BallStyle myBallStyle, float lifeTime)
	{
		Transform spawnTrans = null;
		switch(myBallStyle)
		{
		case BallStyle.Banana:
		{
			spawnTrans = PoolManager.Pools["UI"].Spawn("PropsBall_Banana", _labelParent);
			// The delayed despawn is queued right after spawning, so the icon returns to the pool
			// lifeTime seconds later with no further call, e.g. 2 removes it after two seconds.
			PoolManager.Pools["UI"].Despawn(spawnTrans, lifeTime);
			break;
		}
		case BallStyle.Thunder:
		{
			spawnTrans = PoolManager.Pools["UI"].Spawn("PropsBall_ThunderBall", _labelParent);
			PoolManager.Pools["UI"].Despawn(spawnTrans, lifeTime);
			break;
		}
		case BallStyle.CornerBall:
		{
			spawnTrans = PoolManager.Pools["UI"].Spawn("PropsBall_CornerBall", _labelParent);
			PoolManager.Pools["UI"].Despawn(spawnTrans, lifeTime);
			break;
		}
		case BallStyle.RealFake:
		{
			spawnTrans = PoolManager.Pools["UI"].Spawn("PropsBall_RealFake", _labelParent);
			PoolManager.Pools["UI"].Despawn(spawnTrans, lifeTime);
			break;
		}
		case BallStyle.ThreeBall:
		{
			spawnTrans = PoolManager.Pools["UI"].Spawn("PropsBall_3Balls", _labelParent);
			PoolManager.Pools["UI"].Despawn(spawnTrans, lifeTime);
			break;
		}
		default:
		{
			// Returning here keeps the null spawnTrans away from the transform calls below.
			print("You need to assgin a props ball first!");
			return;
		}
		}
		
		// The despawn is already queued, so these settings last for the icon's whole life; icons
		// always sit at the UI camera's centre, with no caller-chosen height.
		spawnTrans.transform.localScale = Vector3.one;
		spawnTrans.transform.localPosition = new Vector3(0,0,0);

	}

	public static void ShowParticle()
	{
		Transform spawnTrans = null;

		// Spawns under the particle camera and queues its own despawn after a fixed 5 seconds, so
		// each call's instance clears on its own schedule.
		spawnTrans = PoolManager.Pools["Pool"].Spawn("Particle_Falling_Coins", _particleCameraTrans);
		PoolManager.Pools["Pool"].Despawn(spawnTrans, 5.0f);

		spawnTrans.transform.localScale = Vector3.one;
		spawnTrans.transform.localPosition = new Vector3(0,0,0);
		
	}

	public static void ShowSlogan(string text, float yPos)
	{
		// Instantiate places the copy at the UI camera's world position, and assigning
		// transform.parent keeps that world transform, so local scale and position are set only
		// after parenting; every Instantiate-based Show method below follows this order.
		GameObject label = Instantiate(_sloganSprite, _labelParent.position, Quaternion.identity) as GameObject;
		label.transform.parent = _labelParent;
		label.transform.localScale = Vector3.one;
		label.transform.localPosition = new Vector3(0,yPos,0);
		// Unlike ShowLabel with LabelType.Slogon, this makes a fresh copy with Instantiate instead
		// of taking one from the pool.
		label.GetComponentInChildren<UILabel>().text = text;

	}
	
	public static void ShowCombo(string text, float yPos)
	{
		GameObject label = Instantiate(_comboLabel, _labelParent.position, Quaternion.identity) as GameObject;
		label.transform.parent = _labelParent;
		label.transform.localScale = Vector3.one;
		label.transform.localPosition = new Vector3(0,yPos,0);
		label.GetComponentInChildren<UILabel>().text = text;
	
	}
	
	public static void ShowAddCoins(string text, float yPos)
	{
		GameObject label = Instantiate(_addCoinsLabel, _labelParent.position, Quaternion.identity) as GameObject;
		label.transform.parent = _labelParent;
		label.transform.localScale = Vector3.one;
		label.transform.localPosition = new Vector3(0,yPos,0);
		label.GetComponentInChildren<UILabel>().text = text;
	
	}
	
	public static void ShowAddLife(string text, float yPos)
	{
		GameObject label = Instantiate(_addLifeLabel, _labelParent.position, Quaternion.identity) as GameObject;
		label.transform.parent = _labelParent;
		label.transform.localScale = Vector3.one;
		label.transform.localPosition = new Vector3(0,yPos,0);
		label.GetComponentInChildren<UILabel>().text = text;
		
	}

//	*********************Props Icon *******************

	public static void ShowBanana(float yPos)
	{
		GameObject banana = Instantiate(_bananaSprite, _labelParent.position, Quaternion.identity) as GameObject;
		banana.transform.parent = _labelParent;
		// MakePixelPerfect takes the place of the scale reset used by the text methods, sizing the
		// UISprite to the pixel size of its source image.
		banana.GetComponent<UISprite>().MakePixelPerfect();
		banana.transform.localPosition = new Vector3(0,yPos,0);
	}

	public static void ShowThunder(float yPos)
	{
		GameObject thunder = Instantiate(_thunderSprite, _labelParent.position, Quaternion.identity) as GameObject;
		thunder.transform.parent = _labelParent;
		thunder.GetComponent<UISprite>().MakePixelPerfect();
		thunder.transform.localPosition = new Vector3(0,yPos,0);
	}

	public static void ShowCornerball(float yPos)
	{
		GameObject cornerball = Instantiate(_cornerBallSprite, _labelParent.position, Quaternion.identity) as GameObject;
		cornerball.transform.parent = _labelParent;
		cornerball.GetComponent<UISprite>().MakePixelPerfect();
		cornerball.transform.localPosition = new Vector3(0,yPos,0);
	}
	
	public static void Show3Ball(float yPos)
	{
		GameObject _3ball = Instantiate(_threeBallSprite, _labelParent.position, Quaternion.identity) as GameObject;
		_3ball.transform.parent = _labelParent;
		_3ball.GetComponent<UISprite>().MakePixelPerfect();
		_3ball.transform.localPosition = new Vector3(0,yPos,0);
	}

	public static void ShowRealFake(float yPos)
	{
		GameObject realFake = Instantiate(_realFakeSprite, _labelParent.position, Quaternion.identity) as GameObject;
		realFake.transform.parent = _labelParent;
		realFake.GetComponent<UISprite>().MakePixelPerfect();
		realFake.transform.localPosition = new Vector3(0,yPos,0);

	}

	public static void ShowLevelUp(float yPos)
	{
		// The level-up, ready and go banners carry no text, so only scale and position are set.
		GameObject label = Instantiate(_levelUpSprite, _labelParent.position, Quaternion.identity) as GameObject;
		label.transform.parent = _labelParent;
		label.transform.localScale = Vector3.one;
		label.transform.localPosition = new Vector3(0,yPos,0);
	}

	public static void ShowReady(float yPos)
	{
		GameObject label = Instantiate(_readySprite, _labelParent.position, Quaternion.identity) as GameObject;
		label.transform.parent = _labelParent;
		label.transform.localScale = Vector3.one;
		label.transform.localPosition = new Vector3(0,yPos,0);
	}

	public static void ShowGo(float yPos)
	{
		GameObject label = Instantiate(_goSprite, _labelParent.position, Quaternion.identity) as GameObject;
		label.transform.parent = _labelParent;
		label.transform.localScale = Vector3.one;
		label.transform.localPosition = new Vector3(0,yPos,0);
	}

	public static void ShowUnlock(float yPos, int index)
	{	
		// Indexes at or beyond the array length show nothing; with three unlock prefabs, index 2
		// is the last that displays.
		if(index < _unlockSprite.Length){
			GameObject label = Instantiate(_unlockSprite[index], _labelParent.position, Quaternion.identity) as GameObject;
			label.transform.parent = _labelParent;
			label.transform.localScale = Vector3.one;
			label.transform.localPosition = new Vector3(0,yPos,0);

		}

	}

	public static void ShowMoneyUnlock(float yPos, int count)
	{
		GameObject label = Instantiate(_moneyUnlockSprite, _labelParent.position, Quaternion.identity) as GameObject;
		label.transform.parent = _labelParent;
		label.transform.localScale = Vector3.one;
		// The count follows a "+ " prefix in the first child UILabel, e.g. count 500 shows "+
		// 500".
		label.GetComponentInChildren<UILabel>().text = "+ " + count.ToString();
		label.transform.localPosition = new Vector3(0,yPos,0);
	}
	
}
