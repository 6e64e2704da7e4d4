/*
 * A Dictionary that copies its entries into two parallel serialized lists before Unity serializes
 * it and rebuilds itself from them afterwards, so keys and values can be saved with an asset.
 */
using UnityEngine;
using System.Collections.Generic;

public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>, ISerializationCallbackReceiver
{
	[SerializeField]
	private List<TKey> m_keys;
	[SerializeField]
	private List<TValue> m_values;

	public SerializableDictionary()
	{
	}

	public SerializableDictionary(IDictionary<TKey, TValue> dict) : base(dict.Count)
	{
		foreach (KeyValuePair<TKey, TValue> pair in dict)
		{
			this[pair.Key] = pair.Value;
		}
	}

	public void OnAfterDeserialize()
	{
		// Null or mismatched lists leave the current entries untouched. A repeated key makes Add
		// throw.
		if (m_keys == null || m_values == null || m_keys.Count != m_values.Count)
		{
			return;
		}

		Clear();
		int count = m_keys.Count;
		for (int i = 0; i < count; ++i)
		{
			Add(m_keys[i], m_values[i]);
		}
	}

	public void OnBeforeSerialize()
	{
		if (m_keys == null)
		{
			m_keys = new List<TKey>();
		}
		else
		{
			m_keys.Clear();
		}

		if (m_values == null)
		{
			m_values = new List<TValue>();
		}
		else
		{
			m_values.Clear();
		}

		foreach (KeyValuePair<TKey, TValue> pair in this)
		{
			m_keys.Add(pair.Key);
			m_values.Add(pair.Value);
		}
	}
}
