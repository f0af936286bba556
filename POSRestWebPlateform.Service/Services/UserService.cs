/*
 * Forwards user reads and creation to a user repository and commits through a unit of work. Unlike
 * the other services here, it has no Delete, so this interface can list, fetch and add users but
 * not remove them. Save is the only path to Commit.
 */
using POSRestWebPlateform.Data.Infrastructure;
using POSRestWebPlateform.Data.Repositories;
using POSRestWebPlateform.Model;
using System.Collections.Generic;

namespace POSRestWebPlateform.Services
{

    public interface IUserService
    {
        IEnumerable<User> GetAll();
        User GetById(int id);
        void Create(Model.User User);
        void Save();
    }

    public class UserService : IUserService
    {
        private readonly IUserRepository UserRepository;
        private readonly IUnitOfWork unitOfWork;

        /// <summary>
        /// Receives the concrete repository class and keeps it as its interface.
        /// </summary>
        public UserService(UserRepository UserRepository, IUnitOfWork unitOfWork)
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
