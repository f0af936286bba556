/*
 * Contract for menu categories: list all or by branch id, fetch one by id, create, update, delete,
 * and commit with a separate Save.
 */
using POSRestWebPlateform.Model;
using System.Collections.Generic;

namespace POSRestWebPlateform.Service
{
    public interface IMenuCatagoryService
    {
        IEnumerable<MenuCatagory> GetAll();
        IEnumerable<MenuCatagory> GetByBranch(int Id);
        MenuCatagory GetById(int id);
        void Create(MenuCatagory MenuCatagory);
        void Update(MenuCatagory MenuCatagory);
        void Delete(MenuCatagory MenuCatagory);
        void Save();
    }
}
