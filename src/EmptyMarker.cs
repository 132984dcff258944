/// <summary>
/// Placeholder class with no members beyond a parameterless constructor.
/// </summary>
internal class EmptyMarker {
	public EmptyMarker() {
	}
}
