using strange.extensions.context.impl;

namespace BI.Strange
{
    /// <summary>
    /// Scene root that starts a context of type T on its object.
    /// </summary>
    public class BIContextView<T> : ContextView where T : MVCSContext, new()
    {
        protected virtual void Awake()
        {
            context = new T().Start(gameObject);
        }
    }
}
