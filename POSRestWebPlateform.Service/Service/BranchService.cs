/*
 * Exposes branch lookups and changes by passing each call straight to the branch repository, and
 * commits pending work through the shared unit of work only when Save is called.
 */
using POSRestWebPlateform.Data.Infrastructure;
using POSRestWebPlateform.Data.Repositories;
using POSRestWebPlateform.Model;
using System.Collections.Generic;

namespace POSRestWebPlateform.Service
{
    public class BranchService : IBranchService
    {
        private readonly IBranchRepository BranchRepository;
        private readonly IUnitOfWork unitOfWork;
        public BranchService(IBranchRepository BranchRepository, IUnitOfWork unitOfWork)
        {
            this.BranchRepository = BranchRepository;
            this.unitOfWork = unitOfWork;
        }
        public IEnumerable<Branch> GetAll()
        {
            return BranchRepository.GetAll();
        }

        public Branch GetByCode(string code)
        {
            // Matches Code by exact string equality and returns a single branch rather than a
            // list.
            return BranchRepository.Get(x => x.Code == code);
        }

        public Branch GetById(int id)
        {
            return BranchRepository.GetById(id);
        }

        public void Create(Branch Branch)
        {
            BranchRepository.Add(Branch);
        }
        public void Delete(Branch Branch)
        {
            BranchRepository.Delete(Branch);
        }

        /// <summary>
        /// Save is the only member here that calls Commit; Create and Delete do not, so callers
        /// call Save after them.
        /// </summary>
        public void Save()
        {
            unitOfWork.Commit();
        }

    }
}
