// Called when a grid movement ends. The ball drops the callback only when it returns true.
public delegate bool MovementCallback();
