/// <summary>
/// The inputs that the hero's scripts read through inputButtons.
/// </summary>
public enum Buttons {
	Right,
	Left,
	Run,
	Fire
}

/// <summary>
/// How InputAxisState compares an axis reading with its offValue.
/// </summary>
public enum Condition {
	GreaterThan,
	LessThan
}
