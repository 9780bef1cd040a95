/*
 * Contract for steps that take a pool of prize ids and return a new pool.
 */
using System.Collections.Generic;
namespace BrazilFootballGameDomainModel.Values.Generator
{
    public interface IPrizePlaceHolder
    {
        IEnumerable<int> Execute(IEnumerable<int> currentPrizes);

        decimal WonPrizeRate { get; }
    }
}
