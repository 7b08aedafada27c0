using System.Runtime.CompilerServices;

namespace SydaRio.DtmManager.DtmUi.WinFormsControls
{
	/// <summary>
	/// Dokumentation names <see cref="SydaRio.DtmManager.DtmUi.WinFormsControls"/>
	/// </summary>
	[CompilerGenerated]
	internal class NamespaceDoc
	{
	}
}
