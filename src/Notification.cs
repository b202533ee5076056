/*
 * Shows a text label with a position tween for a given time, then plays the tween back; a static
 * reference lets other code reach it.
 */
using UnityEngine;
/*
 * Скрипт, управляющий анимацией для вывода ожидания сенсов.
 */
public class Notification : MonoBehaviour
{
	private UILabel myLabel;
	private TweenPosition myTween;
	static Notification instance = null;
	private bool showed = false;
	
	public Notification(){
		Notification.instance = this;
	}
	
	void Awake(){
		myLabel = GetComponentInChildren<UILabel>();
		myTween = GetComponentInChildren<TweenPosition>();	
	}
	
	public static Notification Instance{
		get {
			return instance == null ? new Notification() : instance;
		}
	}
	
	public void Notify(string text,float time){
		// While a message is showing, further calls are ignored rather than queued.
		if(!showed){
			myLabel.text = text;
			myTween.PlayForward();
			showed = true;
			CancelInvoke("Hide");
			Invoke("Hide",time);
		}
	}
	
	void Hide(){
		if(showed){
			showed = false;
			myTween.PlayReverse();	
		}
		
	}
}
