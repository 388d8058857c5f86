using strange.extensions.mediation.impl;

namespace VELREVEL.Strange
{
    /// <summary>
    /// Mediator that receives its view already typed.
    /// </summary>
    public class BIMediator<T> : Mediator
    {
        [Inject]
        public T view { get; set; }
    }
}
