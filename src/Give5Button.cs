/// <summary>
/// Empty button view; it only inherits what ButtonView provides.
/// </summary>
public class Give5Button : ButtonView {
}
