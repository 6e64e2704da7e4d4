/*
 * Concrete serializable dictionary type mapping IdEffectBoss keys to GameObject values.
 */
using System;
using UnityEngine;
using Sirenix.OdinInspector;

[Serializable]
public class FxBossDictionary : SerializableDictionary<IdEffectBoss, GameObject>
{
}
