/*
 * Context view that supplies MainContext as the type argument to BIContextView.
 */
using BI.Strange;
using UnityEngine;

public class MainContextView : BIContextView<MainContext>
{
}
