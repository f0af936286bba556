/*
 * Contract for branch reads by id or by code, for create and delete, and for a separate Save step.
 */
using POSRestWebPlateform.Model;
using System.Collections.Generic;

namespace POSRestWebPlateform.Service
{
    public interface IBranchService
    {
        IEnumerable<Branch> GetAll();
        Branch GetById(int id);
        Branch GetByCode(string code);
        void Create(Branch Branch);
        void Delete(Branch Branch);
        void Save();
    }
}
