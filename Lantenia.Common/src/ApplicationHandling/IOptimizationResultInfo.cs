using System;

namespace Lantenia.Common.ApplicationHandling{
    /// <summary>
    /// Names one optimization result (plan alternative): its alias as shown and its id.
    /// </summary>
    public interface IOptimizationResultInfo{
        string Alias { get; }
        Guid OptGuid { get; }
    }
}
