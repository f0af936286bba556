/*
 * Passes user reads and creates to the user repository and commits them through the shared unit of
 * work when Save is called; no update or delete is offered.
 */
using POSRestWebPlateform.Data.Infrastructure;
using POSRestWebPlateform.Data.Repositories;
using POSRestWebPlateform.Model;
using System.Collections.Generic;

namespace POSRestWebPlateform.Service
{
    public class UserService : IUserService
    {
        private readonly IUserRepository UserRepository;
        private readonly IUnitOfWork unitOfWork;
        public UserService(IUserRepository UserRepository, IUnitOfWork unitOfWork)
        {
            this.UserRepository = UserRepository;
            this.unitOfWork = unitOfWork;
        }
        public IEnumerable<User> GetAll()
        {
            return UserRepository.GetAll();
        }

        public User GetById(int id)
        {
            return UserRepository.GetById(id);
        }

        /// <summary>
        /// Create does not call Commit; a following Save does.
        /// </summary>
        public void Create(User User)
        {
            UserRepository.Add(User);
        }

        public void Save()
        {
            unitOfWork.Commit();
        }

    }
}
