using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Shared helpers: decoded JSON rows to entities, the device id, child visibility, hero numbers
/// and the GUI button with its click sound.
/// </summary>
public static class Utils
{
	/// <summary>
	/// Each dictionary in the list becomes one T; entries that are not dictionaries are skipped.
	/// </summary>
	public static List<T> GetList<T>(IList list) where T : new()
	{
		List<T> result = new List<T>();
		if (list == null)
			return result;
		foreach (object item in list)
		{
			IDictionary row = item as IDictionary;
			if (row != null)
				result.Add(GetObject<T>(row));
		}
		return result;
	}

	/// <summary>
	/// Fills the public fields of a new T whose names match the keys; a value that does not fit
	/// its field leaves the field's default.
	/// </summary>
	public static T GetObject<T>(IDictionary data) where T : new()
	{
		T obj = new T();
		if (data == null)
			return obj;
		foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (!data.Contains(field.Name) || data[field.Name] == null)
				continue;
			try
			{
				field.SetValue(obj, ToType(data[field.Name], field.FieldType));
			}
			catch (Exception)
			{
			}
		}
		return obj;
	}

	static object ToType(object value, Type type)
	{
		if (type.IsInstanceOfType(value))
			return value;
		if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) && value is IList)
		{
			Type itemType = type.GetGenericArguments()[0];
			IList list = (IList)Activator.CreateInstance(type);
			foreach (object item in (IList)value)
				list.Add(ToType(item, itemType));
			return list;
		}
		if (type.IsEnum)
			return Enum.Parse(type, value.ToString(), true);
		return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// An id made once on this device and kept in PlayerPrefs.
	/// </summary>
	public static string GetDeviceID()
	{
		string id = PlayerPrefs.GetString("device_id");
		if (string.IsNullOrEmpty(id))
		{
			id = Guid.NewGuid().ToString("N");
			PlayerPrefs.SetString("device_id", id);
		}
		return id;
	}

	public static void ShowChildren(Transform parent, bool show)
	{
		for (int i = 0; i < parent.childCount; i++)
			parent.GetChild(i).gameObject.SetActive(show);
	}

	public static bool HasChildVisibale(Transform parent)
	{
		for (int i = 0; i < parent.childCount; i++)
			if (parent.GetChild(i).gameObject.activeSelf)
				return true;
		return false;
	}

	public static bool IsHero(int cardNo)
	{
		return cardNo >= 1 && cardNo <= Define.MAX_HERO;
	}

	public static bool Button(Rect rect, string text, string style = null)
	{
		bool clicked = style == null ? GUI.Button(rect, text) : GUI.Button(rect, text, style);
		if (clicked)
			SoundList.playSe(SoundList.SeFile.Click);
		return clicked;
	}
}
