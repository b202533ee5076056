using UnityEngine;

/// <summary>
/// The kicked ball. SoccerManager spawns it and sets its kick; on its first physics step it kicks
/// itself, and each step the banana force pushes it sideways. It ends in one outcome, which it
/// reports to GameManager: caught near the gloves' centre, blocked by their edge, a goal across
/// the line between the posts and under the bar, a post or the bar, or wide or high. The fake ball
/// reports none. After its life time it hands itself back so that the next kick can come.
/// </summary>
public class Soccer : MonoBehaviour
{
	public float BananaForce;
	public float KickForce;
	public Vector3 KickDirection;
	public BallStyle Style;
	public BallState CurrentState;

	public float lifeTime = 3.95f;
	public float goalLine = -94;
	// Above the high corner aim of 3.
	public float barHeight = 3.2f;
	public float postRadius = 0.06f;
	// Within this distance of the gloves' centre the ball is caught; farther out it is blocked.
	public float holdRadius = 0.3f;

	private bool kicked;

	void OnSpawned()
	{
		kicked = false;
		CurrentState = BallState.Flying;
		rigidbody.velocity = Vector3.zero;
	}

	void OnDespawned()
	{
		CancelInvoke();
	}

	void FixedUpdate()
	{
		if (!kicked)
		{
			kicked = true;
			rigidbody.AddForce(KickDirection * KickForce);
			Invoke("HandBack", lifeTime);
		}

		// A blocked ball is still watched, but only a ball still moving toward the goal crosses its
		// line.
		if (CurrentState == BallState.Flying || CurrentState == BallState.Block)
		{
			rigidbody.AddForce(new Vector3(BananaForce, 0, 0));
			if (transform.position.z <= goalLine && rigidbody.velocity.z < 0 && name != "FakeSoccer")
			{
				CrossGoalLine();
			}
		}
	}

	void CrossGoalLine()
	{
		Vector3 p = transform.position;
		float x = Mathf.Abs(p.x);
		float reach = ((SphereCollider)collider).radius + postRadius;
		bool post = (Mathf.Abs(x - AutoAdjust.Xmax) < reach && p.y < barHeight + reach)
			|| (Mathf.Abs(p.y - barHeight) < reach && x < AutoAdjust.Xmax + reach);

		// After the final whistle a ball's outcome no longer counts.
		if (GameStateManager.currentState != GameState.Playing)
		{
			CurrentState = BallState.Out;
		}
		else if (post)
		{
			CurrentState = BallState.HitPost;
			rigidbody.velocity = new Vector3(rigidbody.velocity.x, rigidbody.velocity.y, -rigidbody.velocity.z * 0.5f);
			GameManager.SoccerHitPost();
		}
		else if (x < AutoAdjust.Xmax && p.y < barHeight)
		{
			CurrentState = BallState.Goal;
			rigidbody.velocity = Vector3.zero;
			GameManager.SoccerKickIn();
		}
		else
		{
			CurrentState = BallState.Out;
			GameManager.SoccerKickOut();
		}
	}

	void OnCollisionEnter(Collision other)
	{
		if (CurrentState != BallState.Flying || !other.collider.CompareTag("Gloves") || name == "FakeSoccer"
			|| GameStateManager.currentState != GameState.Playing)
		{
			return;
		}

		Vector3 offset = transform.position - other.collider.transform.position;
		offset.z = 0;
		if (offset.magnitude < holdRadius)
		{
			CurrentState = BallState.Hold;
			rigidbody.velocity = Vector3.zero;
			GameManager.SoccerWasHold();
		}
		else
		{
			CurrentState = BallState.Block;
			rigidbody.velocity = offset.normalized * 3 + new Vector3(0, 0, -rigidbody.velocity.z * 0.5f);
			GameManager.Instance.BlockTheSoccer();
		}
	}

	void HandBack()
	{
		SoccerManager.ReduceLiveSoccer(transform);
	}
}
