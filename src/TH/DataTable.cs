using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace TH
{
    /// <summary>
    /// One data table, read by the reader that every data manager shares. The text is UTF-8; its
    /// first line names the columns by field name (mKind, mName, ...); each further non-empty line
    /// is a row with its cells separated by tabs. A cell is parsed as its field's type: an enum cell
    /// holds its number (a member name also works), a bool cell 1/0 or true/false, an array cell its
    /// items separated by commas. An array of records (QuestData.mConditions) holds its records
    /// separated by ';', each record its fields in declaration order separated by ':'. An empty cell
    /// keeps the field's default; a fixed-size array keeps its length when the cell has fewer items.
    /// </summary>
    public class DataTable<T> where T : new()
    {
        protected List<T> mRows = new List<T>();
        protected Dictionary<uint, T> mRowsByKind = new Dictionary<uint, T>();
        protected bool mLoaded;

        public bool IsLoaded()
        {
            return mLoaded;
        }

        /// <summary>Replaces the rows with those of the text. Rows with an mKind field are keyed by it.</summary>
        public void Load(string text)
        {
            mRows.Clear();
            mRowsByKind.Clear();
            string[] lines = text.Replace("\r", "").Split('\n');
            string[] columns = lines[0].Trim('\uFEFF').Split('\t');
            FieldInfo[] fields = new FieldInfo[columns.Length];
            for (int i = 0; i < columns.Length; ++i)
            {
                fields[i] = typeof(T).GetField(columns[i].Trim());
                if (fields[i] == null)
                {
                    throw new FormatException(typeof(T).Name + " has no field " + columns[i]);
                }
            }
            FieldInfo kind = typeof(T).GetField("mKind");
            for (int l = 1; l < lines.Length; ++l)
            {
                if (lines[l].Trim().Length == 0)
                {
                    continue;
                }
                string[] cells = lines[l].Split('\t');
                T row = new T();
                for (int i = 0; i < cells.Length && i < fields.Length; ++i)
                {
                    fields[i].SetValue(row, Parse(fields[i].FieldType, cells[i].Trim(), fields[i].GetValue(row)));
                }
                mRows.Add(row);
                if (kind != null)
                {
                    mRowsByKind[Convert.ToUInt32(kind.GetValue(row))] = row;
                }
            }
            mLoaded = true;
        }

        public List<T> GetRows()
        {
            return mRows;
        }

        /// <summary>The row whose mKind is kind, or null.</summary>
        public T Find(uint kind)
        {
            T row;
            mRowsByKind.TryGetValue(kind, out row);
            return row;
        }

        protected static object Parse(Type type, string cell, object current)
        {
            if (cell.Length == 0)
            {
                return current;
            }
            if (type == typeof(string))
            {
                return cell;
            }
            if (type == typeof(bool))
            {
                return cell == "1" || string.Equals(cell, "true", StringComparison.OrdinalIgnoreCase);
            }
            if (type.IsEnum)
            {
                return Enum.Parse(type, cell);
            }
            if (type.IsArray)
            {
                Type itemType = type.GetElementType();
                bool records = itemType.IsClass && itemType != typeof(string);
                string[] items = cell.Split(records ? ';' : ',');
                Array old = (Array)current;
                Array array = Array.CreateInstance(itemType, Math.Max(items.Length, old == null ? 0 : old.Length));
                for (int i = 0; i < items.Length; ++i)
                {
                    array.SetValue(Parse(itemType, items[i].Trim(), array.GetValue(i)), i);
                }
                return array;
            }
            if (type.IsClass)
            {
                object record = Activator.CreateInstance(type);
                FieldInfo[] fields = type.GetFields();
                string[] parts = cell.Split(':');
                for (int i = 0; i < parts.Length && i < fields.Length; ++i)
                {
                    fields[i].SetValue(record, Parse(fields[i].FieldType, parts[i].Trim(), fields[i].GetValue(record)));
                }
                return record;
            }
            return Convert.ChangeType(cell, type, CultureInfo.InvariantCulture);
        }
    }
}
