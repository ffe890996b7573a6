/// <summary>
/// NGUI_Renderの描画順：Normalそのまま, Flomt手前, Back奥
/// </summary>
public enum EnumRenderType {
	Normal,
	Flomt,
	Back,
}
