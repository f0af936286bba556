/*
 * Contract for menu items, listed all, by branch id or by category id, fetched by id, changed, and
 * committed with Save.
 */
using POSRestWebPlateform.Model;
using System.Collections.Generic;

namespace POSRestWebPlateform.Service
{
    public interface IMenuService
    {
        IEnumerable<Menu> GetAll();
        IEnumerable<Menu> GetByBranchId(int Id);
        IEnumerable<Menu> GetByCatagoryId(int Id);
        Menu GetById(int id);
        void Create(Menu Menu);
        void Update(Menu Menu);
        void Delete(Menu Menu);
        void Save();
    }
}
