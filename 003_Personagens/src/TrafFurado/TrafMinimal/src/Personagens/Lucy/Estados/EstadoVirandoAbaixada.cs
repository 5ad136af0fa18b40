using Microsoft.Xna.Framework;
using Zalvovo.Ecs;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Som;
using System.Collections.Generic;

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Estados
{
    public class EstadoVirandoAbaixada : EstadoPersonagem
    {
        public EstadoVirandoAbaixada(Personagem personagem) : base("VirandoAbaixada", "AbaixadaVira", personagem) { }

        #region Métodos
        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>()
            {
                AcoesPersonagem.Especial2EmPe,
                AcoesPersonagem.Especial1EmPe,
                AcoesPersonagem.TrafBaixoTrasEmPe,
                AcoesPersonagem.TrafBaixoEmPe,
                AcoesPersonagem.TrafCimaEmPe,
                AcoesPersonagem.Agarrar,
                AcoesPersonagem.TrafFrenteEmPe,
                AcoesPersonagem.TrafTrasEmPe,
                AcoesPersonagem.TrafEmPe,
                AcoesPersonagem.PrepararDashTras,
                AcoesPersonagem.PrepararDashFrente,
                AcoesPersonagem.PrepararPuloTras,
                AcoesPersonagem.PrepararPuloFrente,
                AcoesPersonagem.PrepararPuloReto,
                AcoesPersonagem.DefenderAbaixada,
                AcoesPersonagem.DefenderEmPe,
                AcoesPersonagem.AndarFrente,
                AcoesPersonagem.AndarTras,
                AcoesPersonagem.LevantarAbaixada,
            };
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = true;
            personagem.EstaNoChao = true;
        }
        
        public override void Update(int frameAtual)
        {
            if (AnimacaoChegouAoFim())
            {
                personagem.ControladorEstados.TrocarEstado("Abaixada");
                return;
            }
            CorrigirLado();
        }
        #endregion
    }
}
