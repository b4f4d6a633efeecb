/*
 * Carries the error code and the paired Td and Ts sample lists from one acquisition.
 */
using IT_480.Model;
using System.Collections.Generic;

namespace IT_480.ViewModel
{
    public class TdTsResult
    {
        public ErrorManager.Error Error { get; set; }
        public List<double> Td { get; set; }
        public List<double> Ts { get; set; }
    }
}
