/*
 * Holds a named, fixed-size grid of strings. Init must run first, since it allocates the grid that
 * AddCell and GetCell index.
 */
using UnityEngine;

namespace MyData
{
    public class StringTable
    {
        string name_;
        int rowsCount_;
        int columnsCount_;
        string[,] table_;

        public string Name
        {
            get { return name_; }
        }

        public int RowsCount
        {
            get { return rowsCount_; }
        }

        public int ColumnsCount
        {
            get { return columnsCount_; }
        }

        //테이블 초기화
        public void Init(string _tableName, int _rowCount, int _colCount)
        {
            name_ = _tableName;
            rowsCount_ = _rowCount;
            columnsCount_ = _colCount;
            table_ = new string[_rowCount, _colCount];
        }

        //테이블에 쎌 추가
        public bool AddCell(int _row, int _col, string _cell)
        {
            // Indices outside the sizes given to Init throw IndexOutOfRangeException; otherwise
            // the write succeeds and true is returned.
            table_[_row, _col] = _cell;
            return true;
        }

        //해당 인덱스의 쎌을 반환
        public string GetCell(int _row, int _col)
        {
            return table_[_row, _col];
        }

        //테이블 내의 데이터 문자열을 반환(디버깅을 위해)
        public string ToString()
        {
            // Each cell is followed by a tab and each row by a newline, so a 1x2 table of a and b
            // gives "a\tb\t\n". Because this method is declared without override, it only runs
            // when called through a StringTable-typed reference.
            string str = string.Empty;
            for (int row = 0; row < rowsCount_; ++row)
            {
                for (int col = 0; col < columnsCount_; ++col)
                {
                    str = Values.MakeString(str, table_[row, col], "\t");
                }
                str = Values.MakeString(str, "\n");
            }

            return str;
        }
    }
}
