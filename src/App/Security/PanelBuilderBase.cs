/*
 * Start simply returns BuildRows, which each concrete subclass supplies.
 */
namespace App.Security
{
	public abstract class PanelBuilderBase : RenderBase
	{
		protected abstract int BuildRows();

		protected override int Start() { return BuildRows(); }

		protected PanelBuilderBase()
		{
		}
	}
}
