/// <summary>
/// Input sources the game can run with; only Mobile exists.
/// </summary>
public enum InputType {
    Mobile
}
