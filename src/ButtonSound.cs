/*
 * Button reaches this object's audio through GetInstance to play the click sound.
 */
using UnityEngine;

public class ButtonSound : MonoSingletonPersistent<ButtonSound> {
}
