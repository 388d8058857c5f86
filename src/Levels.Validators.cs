/// <summary>
/// Base for map checks; it keeps the constructor's integers in a protected array for subclasses.
/// </summary>
public abstract class MapValidator
{
    protected int[] parameters;

    public abstract bool Validate(MapModel mapModel, int parameter = -1);

    protected MapValidator(params int[] parameters)
    {
        this.parameters = parameters;
    }
}
