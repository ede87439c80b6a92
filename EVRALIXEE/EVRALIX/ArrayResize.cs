using System;

namespace EVRALIX
{
    // Summary:
    //     Class regards array which in Multi dimension
    public class ArrayResize
    {
        // Summary:
        //     Resize array between original and new size
        //
        // Parameters:
        //   original:
        //     original source array to be resize (uses value type)
        //
        //   newSize:
        //     new size of 1D array
        public static void Resize1D<T>(ref T[] data, int newSize)
        {
            // Any earlier contents past the new size are lost. A negative size throws.
            T[] newArray = new T[newSize];

            if (data != null)
            {
                int originalCount = data.GetLength(0);
                // For example, 10 old items resized to 4 copies 4, and 3 old items resized to 8
                // copies 3 and leaves the rest at default.
                int minCnt = originalCount > newSize ? newSize : originalCount;
                Array.Copy(data, 0, newArray, 0, minCnt);
            }

            data = newArray;
        }

        // Summary:
        //     Resize array between original and new row and column count
        //
        // Parameters:
        //   original:
        //     original source array to be resize (uses value type)
        //
        //   newRowCnt:
        //     new  size of rows in 2D array
        //
        //   newColCnt:
        //     new size of columns in 2D array
        public static void Resize2D<T>(ref T[,] original, int newRowCnt, int newColCnt)
        {
            T[,] newArray = new T[newRowCnt, newColCnt];

            // A zero size in either dimension gives an empty array, and nothing is copied.
            if ((original != null) && (newRowCnt > 0) && (newColCnt > 0))
            {
                int originalRowCount = original.GetLength(0);
                int originalColCount = original.GetLength(1);
                int minRowCnt = originalRowCount > newRowCnt ? newRowCnt : originalRowCount;
                int minColCnt = originalColCount > newColCnt ? newColCnt : originalColCount;

                for (int i = 0; i < minRowCnt; i++)
                {
                    // A 2D array is copied as one flat row-major block, so each row has to be
                    // copied at its own offset. For example, with 5 old and 3 new columns, row 2
                    // goes from 10 to 6 and 3 items are copied.
                    Array.Copy(original, i * originalColCount, newArray, i * newColCnt, minColCnt);
                }
            }

            original = newArray;
        }

        // Summary:
        //     Resize array between original and new row and column count
        //
        // Parameters:
        //   original:
        //     original source array to be resize (uses reference type)
        //
        //   newRowCnt:
        //     new  size of rows in 2D array
        //
        //   newColCnt:
        //     new size of columns in 2D array
        public static void Resize2D<T>(ref T[][] data, int newRowCnt, int newColCnt)
        {
            // Every row is newly allocated, even when the old row already has the right length, so
            // rows are never shared with the input.
            T[][] newArray = new T[newRowCnt][];
            for (int row = 0; row < newRowCnt; row++)
            {
                newArray[row] = new T[newColCnt];
                Array.Clear(newArray[row], 0, newColCnt);
                // Old rows that are missing or null give rows of default values.
                if (data != null && row < data.Length && data[row] != null)
                {
                    int cols = data[row].Length < newColCnt ? data[row].Length : newColCnt; ;
                    if (cols > 0)
                    {
                        Array.Copy(data[row], 0, newArray[row], 0, cols);
                    }
                }
            }
            data = newArray;
        }

        // Summary:
        //     Resize array between original and new row and column and layer count
        //
        // Parameters:
        //   original:
        //     original source array to be resize (uses reference type)
        //
        //   newDim1:
        //     new size of dimension 1 in 3D array
        //
        //   newDim2:
        //     new size of dimension 2 in 3D array
        //
        //   newDim3:
        //     new size of dimension 3 in 3D array
        public static void Resize3D<T>(ref T[,,] original, int newDim1, int newDim2, int newDim3)
        {
            T[,,] newArray = new T[newDim1, newDim2, newDim3];

            if ((original != null) && (newDim1 > 0) && (newDim2 > 0) && (newDim3 > 0))
            {
                int dim1 = original.GetLength(0), dim2 = original.GetLength(1), dim3 = original.GetLength(2);
                int minDim1 = dim1 > newDim1 ? newDim1 : dim1;
                int minDim2 = dim2 > newDim2 ? newDim2 : dim2;
                int minDim3 = dim3 > newDim3 ? newDim3 : dim3;

                for (int i = 0; i < minDim1; i++)
                {
                    for (int j = 0; j < minDim2; j++)
                    {
                        // Flat offset of the innermost run. For example, with old dims (.,4,6) and
                        // new dims (.,3,5), cell [1,2] goes from (1*4+2)*6=36 to (1*3+2)*5=25 and
                        // min(6,5) items are copied.
                        Array.Copy(original, (i * dim2 + j) * dim3, newArray, (i * newDim2 + j) * newDim3, minDim3);
                    }
                }
            }

            original = newArray;
        }

        // Summary:
        //     Resize MEMORY 3x jagged array between original and new dimension sizes
        //
        // Parameters:
        //   original:
        //     original source array to be resize (uses reference type)
        //
        //   clsCnt:
        //     new size of class count
        //
        //   cellCnt:
        //     new size of cell count
        //
        //   lyrCnt:
        //     new size of layer count
        public static void Resize3D<T>(ref T[][][] data, int clsCnt, int cellCnt, int lyrCnt)
        {
            try
            {
                // A cell count below 1 leaves the array unchanged.
                if (cellCnt < 1)
                    return;

                // Only the first class and first cell are used to measure the old shape.
                // Sub-arrays of other lengths are handled later by the per-element bounds checks.
                int cls = 0, cell = 0, lyr = 0;
                if (data != null)
                {   // Get original arrays size
                    cls = data.Length;
                    if (cls > 0 && data[0] != null)
                    {
                        cell = data[0].Length;
                        if (cell > 0 && data[0][0] != null)
                        {
                            lyr = data[0][0].Length;
                        }
                    }
                }

                // When any measured size is zero, the early exit below is skipped and the array is
                // rebuilt.
                if (cls == 0 || cell == 0 || lyr == 0) { }
                else if (cls == clsCnt && cell == cellCnt && lyr == lyrCnt)
                    return;

                T[][][] arrays = new T[clsCnt][][];
                for (int j = 0; j < clsCnt; j++)
                {
                    arrays[j] = new T[cellCnt][];
                    for (int k = 0; k < cellCnt; k++)
                    {
                        arrays[j][k] = new T[lyrCnt];
                        Array.Clear(arrays[j][k], 0, lyrCnt);
                        if (data != null && j < data.Length && data[j] != null && k < data[j].Length && data[j][k] != null)
                        {
                            int layers = data[j][k].Length < lyrCnt ? data[j][k].Length : lyrCnt;
                            if (layers > 0)
                            {
                                Array.Copy(data[j][k], 0, arrays[j][k], 0, layers);
                            }
                        }
                    }
                }
                data = arrays;
            }
            catch { }
        }

        // Summary:
        //     Resize VOLUME BED LAYER 3x jagged array between original and new dimension sizes
        //
        // Parameters:
        //   original:
        //     original source array to be resize (uses reference type)
        //
        //   clsCnt:
        //     new size of class count
        //
        //   cellCnt:
        //     new size of cell count
        //
        //   lyrCnt:
        //     new size of layer count
        public static void Resize3DBedLay<T>(ref T[][][] data, int clsCnt, int cellCnt, int lyrCnt)
        {
            try
            {
                if (cellCnt < 1)
                    return;

                int cls = 0, cell = 0, lyr = 0;
                if (data != null)
                {   // Get original arrays size
                    cls = data.Length;
                    if (cls > 0 && data[0] != null)
                    {
                        cell = data[0].Length;
                        if (cell > 0 && data[0][0] != null)
                        {
                            lyr = data[0][0].Length;
                        }
                    }
                }

                if (cls == 0 || cell == 0 || lyr == 0) { }
                else if (cls == clsCnt && cell == cellCnt && lyr == lyrCnt)
                    return;

                T[][][] arrays = new T[clsCnt][][];
                for (int j = 0; j < clsCnt; j++)
                {
                    arrays[j] = new T[cellCnt][];
                    for (int k = 0; k < cellCnt; k++)
                    {
                        arrays[j][k] = new T[lyrCnt];
                        Array.Clear(arrays[j][k], 0, lyrCnt);
                        // Old inner arrays that are missing or null give arrays of default values.
                        if (data != null && j < data.Length && data[j] != null && k < data[j].Length && data[j][k] != null)
                        {
                            int layers = data[j][k].Length < lyrCnt ? data[j][k].Length : lyrCnt;
                            if (layers > 0)
                            {
                                Array.Copy(data[j][k], 0, arrays[j][k], 0, layers);
                            }
                        }
                    }
                }
                data = arrays;
            }
            catch { }
        }

        // Summary:
        //     Resize MEMORY 4x jagged array between original and new dimension sizes
        //
        // Parameters:
        //   original:
        //     original source array to be resize (uses reference type)
        //
        //   timeCnt:
        //     new size of time count
        //
        //   clsCnt:
        //     new size of class count
        //
        //   cellCnt:
        //     new size of cell count
        //
        //   lyrCnt:
        //     new size of layer count
        public static void Resize4D<T>(ref T[][][][] data, int timeCnt, int clsCnt, int cellCnt, int lyrCnt)
        {
            // Existing innermost arrays are carried over and resized by ResizeWithMean; missing
            // ones are allocated zero-filled.
            T[][][][] old = data;
            data = new T[timeCnt][][][];
            for (int i = 0; i < timeCnt; i++)
            {
                data[i] = new T[clsCnt][][];
                for (int j = 0; j < clsCnt; j++)
                {
                    data[i][j] = new T[cellCnt][];
                    for (int k = 0; k < cellCnt; k++)
                    {
                        if (old != null && i < old.Length && old[i] != null && j < old[i].Length && old[i][j] != null && k < old[i][j].Length)
                            data[i][j][k] = old[i][j][k];
                        ResizeWithMean(ref data[i][j][k], lyrCnt);
                    }
                }
            }
        }

        /// <summary>
        /// Resizes the array and fills it with the mean of the old values. For example, {2,4,6}
        /// resized to 5 gives {4,4,4,4,4}. Values that cannot be converted add nothing to the sum
        /// but still count in the divisor.
        /// </summary>
        private static void ResizeWithMean<T>(ref T[] data, int newSize)
        {
            int originalSize = 0;
            double mean = 0d;

            if (data == null)
            {
                data = new T[newSize];
            }
            else if (data.Length != newSize)
            {
                originalSize = data.Length;
                for (int i = 0; i < originalSize; i++)
                {
                    try
                    {
                        mean += Convert.ToDouble(data[i]);
                    }
                    catch { }
                }
                // An empty old array keeps a mean of 0 and no division takes place.
                if (originalSize > 0)
                {
                    mean /= originalSize;
                }
            }

            if (data.Length != newSize)
            {
                data = new T[newSize];

                if (originalSize > 0)
                {
                    for (int i = 0; i < newSize; i++)
                    {
                        try
                        {
                            // If T cannot take the mean, the element keeps its default value. For
                            // an int, the mean is rounded by Convert.
                            data[i] = (T)Convert.ChangeType(mean, typeof(T));
                        }
                        catch { }
                    }
                }
                else
                {
                    Array.Clear(data, 0, newSize);
                }
            }
        }

        /// <summary>
        /// The new arrays already hold default values, so Array.Clear only writes the defaults
        /// again.
        /// </summary>
        public static T[] New<T>(int dim1)
        {
            T[] newArray = new T[dim1];
            Array.Clear(newArray, 0, dim1);
            return newArray;
        }

        public static T[][] New<T>(int dim1, int dim2)
        {
            T[][] newArray = new T[dim1][];
            for (int row = 0; row < dim1; row++)
            {
                newArray[row] = new T[dim2];
                Array.Clear(newArray[row], 0, dim2);
            }
            return newArray;
        }

        public static T[][][] New<T>(int dim1, int dim2, int dim3)
        {
            T[][][] newArray = new T[dim1][][];
            for (int i = 0; i < dim1; i++)
            {
                newArray[i] = new T[dim2][];
                for (int j = 0; j < dim2; j++)
                {
                    newArray[i][j] = new T[dim3];
                    Array.Clear(newArray[i][j], 0, dim3);
                }
            }
            return newArray;
        }

        /// <summary>
        /// For a reference type, every element holds the same value object.
        /// </summary>
        public static T[] Assign<T>(int dim1, T value)
        {
            T[] newArray = new T[dim1];
            for (int i = 0; i < dim1; i++)
            {
                newArray[i] = value;
            }
            return newArray;
        }

        public static T[][] Assign<T>(int dim1, int dim2, T value)
        {
            T[][] newArray = new T[dim1][];
            for (int i = 0; i < dim1; i++)
            {
                newArray[i] = new T[dim2];
                for (int j = 0; j < dim2; j++)
                {
                    newArray[i][j] = value;
                }
            }
            return newArray;
        }

        public static T[][][] Assign<T>(int dim1, int dim2, int dim3, T value)
        {
            T[][][] newArray = new T[dim1][][];
            for (int i = 0; i < dim1; i++)
            {
                newArray[i] = new T[dim2][];
                for (int j = 0; j < dim2; j++)
                {
                    newArray[i][j] = new T[dim3];
                    for (int k = 0; k < dim3; k++)
                    {
                        newArray[i][j][k] = value;
                    }
                }
            }
            return newArray;
        }
    }
}
