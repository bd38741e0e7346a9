/// <summary>
/// The resolution that the screens were laid out for.
/// </summary>
public class ResizingDefaultSizes {

	public static readonly ResizingDefaultSizes Instance = new ResizingDefaultSizes();

	public float DefaultResolutionWidth = 800;
	public float DefaultResolutionHeight = 480;
}
