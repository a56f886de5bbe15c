/// <summary>
/// Enums for view modes, AI states, target behavior, screen alignment and water movement; the first
/// three set explicit values.
/// </summary>
public enum NavMode {
	Third=0,
	Cockpit=1,
	None=2
}

public enum AIState{
	Idle=0,
	Patrol=1,
	Attacking=2,
	TurnPosition=3
}
public enum TargetBehavior{
	Static=0,
	Moving=1,
	Flying=2,
}
public enum Alignment{
	None,
	LeftTop,
	RightTop,
	LeftBot,
	RightBot,
	MiddleTop,
	MiddleBot
}

public enum WaterMovementType{
	directional,
	island,
	flowmap,
	still,
}
