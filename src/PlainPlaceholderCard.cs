/*
 * Card with no overrides, so all its behaviour comes from SpecificCard.
 */
using UnityEngine;

public class PlainPlaceholderCard : SpecificCard {
}
