/// <summary>
/// Flying until the ball meets the gloves or the goal line; each other value is an outcome.
/// </summary>
public enum BallState{
	Flying = 0,
	Hold = 1,
	Block = 2,
	Goal = 3,
	HitPost = 4,
	Out = 5,
}
