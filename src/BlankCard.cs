/// <summary>
/// Overrides nothing, so every call falls back to SpecificCard's own behavior.
/// </summary>
public class BlankCard : SpecificCard {

}
