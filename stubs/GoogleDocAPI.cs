// Stand-in for the spreadsheet connector plug-in: sheet NAME is the CSV TextAsset GoogleDoc/NAME under
// Resources, read for real; cells are addressed like "B1" (column letters, then the 1-based row).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public enum GDRanageDirection
{
	Row,
	Collumn,
}

/// <summary>
/// Cells from the start cell along the direction (rightwards or downwards) up to the first empty one.
/// </summary>
public class GDCellRange
{
	public int Column;
	public int Row;
	public GDRanageDirection Direction;

	public GDCellRange(string startCell, GDRanageDirection direction = GDRanageDirection.Row)
	{
		string letters = new string(startCell.TakeWhile(char.IsLetter).ToArray());
		Column = letters.Aggregate(0, (n, c) => n * 26 + char.ToUpper(c) - 'A' + 1) - 1;
		Row = int.Parse(startCell.Substring(letters.Length)) - 1;
		Direction = direction;
	}
}

/// <summary>
/// Each key cell of Keys with the cell ValueOffset columns to its right.
/// </summary>
public class GDCellDictionaryRange
{
	public GDCellRange Keys;
	public int ValueOffset;

	public GDCellDictionaryRange(GDCellRange keys, int valueOffset)
	{
		Keys = keys;
		ValueOffset = valueOffset;
	}
}

public static class GoogleDocAPI
{
	public static List<T> GetList<T>(string sheet, GDCellRange range)
	{
		string[][] cells = Load(sheet);
		return Walk(cells, range).Select(cell => To<T>(Cell(cells, cell.Item1, cell.Item2))).ToList();
	}

	public static Dictionary<K, V> GetDictionary<K, V>(string sheet, GDCellDictionaryRange range)
	{
		string[][] cells = Load(sheet);
		Dictionary<K, V> dict = new Dictionary<K, V>();
		foreach (Tuple<int, int> cell in Walk(cells, range.Keys))
			dict[To<K>(Cell(cells, cell.Item1, cell.Item2))] = To<V>(Cell(cells, cell.Item1, cell.Item2 + range.ValueOffset));
		return dict;
	}

	private static string[][] Load(string sheet)
	{
		string text = Resources.Load<TextAsset>("GoogleDoc/" + sheet).text;
		return text.Split('\n').Select(line => line.TrimEnd('\r').Split(',')).ToArray();
	}

	private static string Cell(string[][] cells, int row, int column)
	{
		return row < cells.Length && column < cells[row].Length ? cells[row][column] : "";
	}

	private static IEnumerable<Tuple<int, int>> Walk(string[][] cells, GDCellRange range)
	{
		int row = range.Row, column = range.Column;
		while (Cell(cells, row, column) != "")
		{
			yield return Tuple.Create(row, column);
			if (range.Direction == GDRanageDirection.Row)
				column++;
			else
				row++;
		}
	}

	private static T To<T>(string value)
	{
		return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
	}
}
