/*
 * Sorts a java ArrayList in place by recursive quicksort, treating only a comparer result equal to
 * CompareResult.Negative as "less than". quickSort covers the whole list, doQuickSort splits each
 * range around a middle pivot, and partition uses swap to move items. Equal items may change
 * order.
 */
using System.Collections;
using ikvm.@internal;
using java.lang;
using java.util;

namespace valmebex.mitavik
{
    public class Sort {
        public static void quickSort(java.util.ArrayList array, IFunction2 comparer) {
            // An empty list gives right = -1, so doQuickSort returns at once.
            int right = ArrayListExtensions.getCount(array) - 1;
            Sort.doQuickSort(array, 0, right, comparer);
        }

        private static int partition(java.util.ArrayList array, int left, int right, int pivotIndex, IFunction2 comparer) {
            object pivot = ArrayListExtensions.getItem(array).get(pivotIndex);
            Sort.swap(array, pivotIndex, right);
            int i = left;
            for (int j = left; j < right; j++) {
                // Items equal to the pivot stay right of i, so they end up after the pivot.
                if (Global.equals(comparer.invoke(ArrayListExtensions.getItem(array).get(j), pivot), CompareResult.Negative)) {
                    Sort.swap(array, j, i);
                    i++;
                }
            }

            // Puts the pivot at i. For example, [3,1,2] with pivot index 1 ends as [1,2,3] and
            // returns 0.
            Sort.swap(array, i, right);
            return i;
        }

        private static void doQuickSort(java.util.ArrayList array, int left, int right, IFunction2 comparer) {
            if (left >= right) {
                return;
            }

            // Computed from the difference so that left + right cannot overflow.
            int pivotIndex = left + (right - left) / 2;
            int partitionIndex = Sort.partition(array, left, right, pivotIndex, comparer);
            doQuickSort(array, left, partitionIndex - 1, comparer);
            doQuickSort(array, partitionIndex + 1, right, comparer);
        }

        private static void swap(java.util.ArrayList array, int pos1, int pos2) {
            object obj = ArrayListExtensions.getItem(array).get(pos1);
            ArrayListExtensions.getItem(array).set(pos1, ArrayListExtensions.getItem(array).get(pos2));
            ArrayListExtensions.getItem(array).set(pos2, obj);
        }
    }
}
