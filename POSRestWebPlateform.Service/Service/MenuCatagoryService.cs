/*
 * Serves menu categories by passing each call to the category repository, and commits through the
 * shared unit of work in Save. Branch lookups ask for each category's "Menu" data along with it,
 * while GetAll and GetById request nothing extra.
 */
using POSRestWebPlateform.Data.Infrastructure;
using POSRestWebPlateform.Data.Repositories;
using POSRestWebPlateform.Model;
using System.Collections.Generic;

namespace POSRestWebPlateform.Service
{
    public class MenuCatagoryService : IMenuCatagoryService
    {
        private readonly IMenuCatagoryRepository MenuCatagoryRepository;
        private readonly IUnitOfWork unitOfWork;
        public MenuCatagoryService(IMenuCatagoryRepository MenuCatagoryRepository, IUnitOfWork unitOfWork)
        {
            this.MenuCatagoryRepository = MenuCatagoryRepository;
            this.unitOfWork = unitOfWork;
        }
        public IEnumerable<MenuCatagory> GetAll()
        {
            return MenuCatagoryRepository.GetAll();
        }

        public IEnumerable<MenuCatagory> GetByBranch(int Id)
        {
            // Filters on the category's own BranchId and passes the include path "Menu" so the
            // related menu data comes back with each category.
            return MenuCatagoryRepository.GetMany(new[] { "Menu" }, x => x.BranchId == Id);
        }
        
        public MenuCatagory GetById(int id)
        {
            return MenuCatagoryRepository.GetById(id);
        }

        public void Create(MenuCatagory MenuCatagory)
        {
            MenuCatagoryRepository.Add(MenuCatagory);
        }
        public void Update(MenuCatagory MenuCatagory)
        {
            MenuCatagoryRepository.Update(MenuCatagory);
        }
        public void Delete(MenuCatagory MenuCatagory)
        {
            MenuCatagoryRepository.Delete(MenuCatagory);
        }

        public void Save()
        {
            // Create, Update and Delete here do not commit; only this call does.
            unitOfWork.Commit();
        }

    }
}
