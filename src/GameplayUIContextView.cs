/*
 * Concrete, member-less context view closed over GameplayUIContext.
 */
using BI.Strange;

public class GameplayUIContextView : BIContextView<GameplayUIContext>
{
}
