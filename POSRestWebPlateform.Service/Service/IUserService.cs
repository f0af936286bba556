/*
 * Contract for users: list all, fetch by id, create, and commit with Save.
 */
using POSRestWebPlateform.Model;
using System.Collections.Generic;

namespace POSRestWebPlateform.Service
{
    public interface IUserService
    {
        IEnumerable<User> GetAll();
        User GetById(int id);
        void Create(User User);
        void Save();
    }
}
