/*
 * Serves menu items through the menu repository and commits via the shared unit of work in Save.
 * GetAll and the branch lookup also ask for each item's "MenuCatagory"; the category lookup and
 * GetById request no related data.
 */
using POSRestWebPlateform.Data.Infrastructure;
using POSRestWebPlateform.Data.Repositories;
using POSRestWebPlateform.Model;
using System.Collections.Generic;

namespace POSRestWebPlateform.Service
{
    public class MenuService : IMenuService
    {
        private readonly IMenuRepository MenuRepository;
        private readonly IUnitOfWork unitOfWork;
        public MenuService(IMenuRepository MenuRepository, IUnitOfWork unitOfWork)
        {
            this.MenuRepository = MenuRepository;
            this.unitOfWork = unitOfWork;
        }
        public IEnumerable<Menu> GetAll()
        {
            return MenuRepository.GetAll(new[] { "MenuCatagory" });
        }

        public IEnumerable<Menu> GetByBranchId(int Id)
        {
            // A menu's branch is read through its category, so an item matches when its
            // MenuCatagory has the given BranchId; "MenuCatagory" is requested as an include path
            // as well.
            return MenuRepository.GetMany(new[] { "MenuCatagory" }, x => x.MenuCatagory.BranchId == Id);
        }

        public IEnumerable<Menu> GetByCatagoryId(int Id)
        {
            // Filters on the item's own MenuCatagoryId, so no category data has to be loaded.
            return MenuRepository.GetMany(x => x.MenuCatagoryId == Id);
        }

        public Menu GetById(int id)
        {
            return MenuRepository.GetById(id);
        }

        public void Create(Menu Menu)
        {
            MenuRepository.Add(Menu);
        }
        public void Update(Menu Menu)
        {
            MenuRepository.Update(Menu);
        }
        public void Delete(Menu Menu)
        {
            MenuRepository.Delete(Menu);
        }

        public void Save()
        {
            unitOfWork.Commit();
        }

    }
}
