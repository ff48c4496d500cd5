using System;
using System.Collections.Generic;
using RBD.Client.Common.Entity;

namespace RBD.Client.Interfaces
{
    /// <summary>
    /// Builds the hierarchies shown in the main navigation tree; results are cached until Clear or
    /// ClearPartisipantsTree.
    /// </summary>
    public interface IMainTreeBuilder
    {
        /// <summary>
        /// Erases all previously loaded data and cached data.
        /// </summary>
        void Clear();

        /// <summary>
        /// Drops only the cached participant tree, so region and expert trees stay loaded.
        /// </summary>
        void ClearPartisipantsTree();

        /// <summary>
        /// Строит иерархическую структуру для MainTree.
        /// </summary>
        RegionTreeEntity[] GetRegionTree( Int32 region );

        /// <summary>
        /// Строит иерархическую структуру для MainTree.
        /// </summary>
        PartisipantTreeEntity[] GetPartisipantsTree( Int32 region );

		/// <summary>
		/// Region tree grouped by territorial units rather than by management bodies.
		/// </summary>
		ATETreeEntity[] GetRegionTreeByATE( Int32 region );

        /// <summary>
        /// Строит иерархическую структуру для MainTree.
        /// </summary>
        List<PartisipantTreeEntity> GetAppeals();
        /// <summary>
        /// Строит иерархическую структуру для MainTree.
        /// </summary>
        List<PartisipantTreeEntity> GetBlanks( Boolean onlyOpus );
        /// <summary>
        /// Строит иерархическую структуру для MainTree.
        /// </summary>
        List<PartisipantTreeEntity> GetCerts();
        /// <summary>
        /// Строит иерархическую структуру для MainTree.
        /// </summary>
        List<PartisipantTreeEntity> GetAnswers( Boolean onlyOpus );

        /// <summary>
        /// Строит иерархическую структуру для MainTree для экспертов по органам управления.
        /// </summary>
        ExpertTreeEntity[] GetExpertTreeByMoyo( Int32 region );

        /// <summary>
        /// Строит иерархическую структуру для MainTree для экспертов по территориям.
        /// </summary>
        ExpertAteTreeEntity[] GetExpertTreeByAte( Int32 region );
    }
}
